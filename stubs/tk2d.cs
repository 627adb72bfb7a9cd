// Stand-in for the 2D Toolkit package (not served by a registry): the text mesh that the game's
// labels write, and the sprite collection type that src/tk2dRuntime/tk2dSprite.cs names.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
