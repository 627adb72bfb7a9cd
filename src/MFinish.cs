using UnityEngine;

/// <summary>
/// The level's finish panel: the result text and the stars won.
/// </summary>
public class MFinish : MonoBehaviour {
	public tk2dTextMesh label;
	public GameObject[] stars;

	public void showStars(int count, bool complete)
	{
		for (int i = 0; i < stars.Length; i++)
			stars[i].active = i < count;
	}
}
