using System;
using UnityEngine;

/// <summary>
/// A sprite button: a press calls onDown and a release on it calls onClick, while enabled.
/// </summary>
public class MButton : MSprite {
	public Action<MButton> onClick;
	public Action<MButton> onDown;
	public bool enable = true;

	/// <summary>
	/// In world units.
	/// </summary>
	public float height
	{
		get { return transform.localScale.y; }
	}
	public float x
	{
		get { return transform.position.x; }
		set { transform.position = new Vector3 (value, transform.position.y, transform.position.z); }
	}
	public float y
	{
		get { return transform.position.y; }
		set { transform.position = new Vector3 (transform.position.x, value, transform.position.z); }
	}

	void OnMouseDown()
	{
		if (enable && onDown != null)
			onDown (this);
	}

	void OnMouseUpAsButton()
	{
		if (enable && onClick != null)
			onClick (this);
	}
}
