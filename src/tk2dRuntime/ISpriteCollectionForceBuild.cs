using UnityEngine;

namespace tk2dRuntime
{
	// Marker interface to force sprite collection to build
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
