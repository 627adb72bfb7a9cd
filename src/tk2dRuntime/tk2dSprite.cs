/*
 * Declares combinable tile flip and rotation flags, and an interface for force-rebuilding users of
 * a sprite collection.
 */
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags {
	None = 0,
	/// <summary>
	/// The values occupy bits 24, 25 and 26, so they can be combined with OR.
	/// </summary>
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000,
}

namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
        void ForceBuild();
    }
}
