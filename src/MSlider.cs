using System;
using UnityEngine;

/// <summary>
/// A bar whose value, 0 to 1, is the width of its fill.
/// </summary>
public class MSlider : MonoBehaviour {
	public Transform fill;

	public float value
	{
		get { return fill.localScale.x; }
		set { fill.localScale = new Vector3 (Math.Min (Math.Max (value, 0f), 1f), fill.localScale.y, fill.localScale.z); }
	}
}
