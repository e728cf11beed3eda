// Stand-in for 2D Toolkit (tk2d): the text meshes, sliced sprites and sprite animators that the
// scripts use. Nothing is drawn: each keeps what it was told to show, for the host's show command.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = string.Empty;
}

public class tk2dSlicedSprite : MonoBehaviour {
	public string spriteName;

	public void SetSprite (string name) {
		spriteName = name;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clipName;

	public void Play (string name) {
		clipName = name;
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour {
}
