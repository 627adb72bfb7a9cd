using UnityEngine;

/// <summary>
/// A sprite whose scale is its transform's local scale.
/// </summary>
public class MSprite : MonoBehaviour {
	public float scaleX
	{
		get { return transform.localScale.x; }
		set { transform.localScale = new Vector3 (value, transform.localScale.y, transform.localScale.z); }
	}
	public float scaleY
	{
		get { return transform.localScale.y; }
		set { transform.localScale = new Vector3 (transform.localScale.x, value, transform.localScale.z); }
	}
}
