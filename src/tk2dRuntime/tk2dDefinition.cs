using System;

namespace tk2dRuntime
{
	/// <summary>
	/// Implement this interface to force build a sprite collection.
	/// Please make sure to call ForceBuild on the tk2dSpriteCollectionData object, and not call
	/// Object.Destroy() on the "data" set in tk2dSpriteCollection.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}

/// <summary>
/// Tile flags for tk2dTileMap
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26,	
}
