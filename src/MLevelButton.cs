using UnityEngine;

/// <summary>
/// A level tile with its star objects.
/// </summary>
public class MLevelButton : MButton {
	public GameObject[] stars;

	public void SetStars(int count)
	{
		for (int i = 0; i < stars.Length; i++)
			stars[i].active = i < count;
	}
}
