// The game's scenes, built as the Unity editor made them: the objects, their scripts and every
// inspector field that a script reads. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Build's level number indexes this list: 0 is Logo, 1 GameScene, 2 Demo. EngineLoop.Load
	/// takes loadedLevelName from it.
	/// </summary>
	public static string[] Names = { "Logo", "GameScene", "Demo" };

	/// <summary>
	/// Every level gets a camera tagged MainCamera, which Camera.main finds by that tag. Level 0
	/// gets only the logo script and no EasySDK, level 1 the game, and any other number the demo.
	/// </summary>
	public static void Build (int level) {
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		if (level == 0) {
			Make ("logo", null, 0, 0).AddComponent<LogoScript> ();
			return;
		}
		// EngineLoop.Load calls Build while loading, so AddComponent runs no Awake yet. Fields set
		// after it are in place before the scripts wake, as from a scene file.
		EasySDK sdk = Make ("EasySDK", null, 0, 0).AddComponent<EasySDK> ();
		// A blank 64 by 64 texture. EncodeToPNG turns it into a transparent image.
		sdk.shareimg = new Texture2D (64, 64);
		if (level == 1) {
			BuildGame ();
		} else {
			BuildDemo ();
		}
	}

	static void BuildGame () {
		GameObject ui = Make ("UI", null, 0, 0);
		ButtonScript buttons = ui.AddComponent<ButtonScript> ();
		buttons.BGM = new AudioClip ("BGM");
		buttons.titleBG = Make ("titleBG", ui, 0, 0);
		buttons.Music = Make ("musicButton", buttons.titleBG, 400, 280);
		buttons.Music.AddComponent<tk2dSlicedSprite> ();
		buttons.coinText = Text ("coinText", ui, -400, 280);
		buttons.helpBG = Make ("helpBG", ui, 0, 0, false);
		buttons.pauseBG = Make ("pauseBG", ui, 0, 0, false);
		buttons.overBG = Make ("overBG", ui, 0, 0, false);
		buttons.overScore = Text ("overScore", buttons.overBG, 0, 60);
		buttons.bestScore = Text ("bestScore", buttons.overBG, 0, 0);
		buttons.reviveButton = Make ("reviveButton", buttons.overBG, 0, -100);
		buttons.nocoin = Make ("nocoin", ui, 0, 0, false);
		buttons.havecoin = Make ("havecoin", ui, 0, 0, false);
		// mainGame starts inactive, so the background, snowman and barrierCreate under it get no
		// Awake, Start or Update until it is shown.
		GameObject game = buttons.mainGame = Make ("mainGame", ui, 0, 0, false);
		buttons.scoreText = Text ("scoreText", game, 0, 280);

		BGMove background = Make ("background", game, 0, 0).AddComponent<BGMove> ();
		background.MoveSpeed = 100;
		background.width = 960;

		GameObject snowman = Make ("snowman", game, -300, -100);
		Player player = snowman.AddComponent<Player> ();
		player.head = Make ("head", snowman, -10, 10);
		player.leng = Make ("leng", snowman, 0, -100);
		player.stick = Make ("stick", snowman, 0, -45);
		Head head = player.head.AddComponent<Head> ();
		head.leng = player.leng;
		head.boom = Make ("boom", player.head, 0, 0, false).AddComponent<tk2dSpriteAnimator> ();
		head.hitSounds = new AudioClip ("hit");
		head.coinSounds = new AudioClip ("coin");
		Leng leng = player.leng.AddComponent<Leng> ();
		leng.boom = Make ("boom", player.leng, 0, 0, false).AddComponent<tk2dSpriteAnimator> ();
		// Both parts share the same two clip objects.
		leng.hitSounds = head.hitSounds;
		leng.coinSounds = head.coinSounds;

		barrierCreate barriers = Make ("barrierCreate", game, 0, 0).AddComponent<barrierCreate> ();
		barriers.parent = Make ("barriers", game, 0, -660);
		// Nine obstacles, each a Move object with bars (heng), spikes (enemy) and coins.
		string[] tags = { "heng", "enemy", "coin" };
		// Obstacle i gets i % 3 + 1 parts, tagged by (i + j) % 3 at y = 150j - 100(i / 3). For i =
		// 4, that is enemy at -100 and coin at 50.
		GameObject[] l = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			l [i] = Make ("l" + (i + 1), null, 0, 0);
			l [i].AddComponent<Move> ();
			for (int j = 0; j <= i % 3; j++) {
				GameObject part = Make (tags [(i + j) % 3], l [i], 0, 150 * j - 100 * (i / 3));
				// The tag matches the name, so a contact with a copy reports bar, spike or coin to
				// the scripts.
				part.tag = part.name;
				part.AddComponent<Collider> ();
			}
			// Takes the obstacle and its parts out of the scene, so that only copies made by
			// Instantiate take part.
			EngineLoop.Prefab (l [i]);
		}
		barriers.l1 = l [0];
		barriers.l2 = l [1];
		barriers.l3 = l [2];
		barriers.l4 = l [3];
		barriers.l5 = l [4];
		barriers.l6 = l [5];
		barriers.l7 = l [6];
		barriers.l8 = l [7];
		barriers.l9 = l [8];
	}

	static void BuildDemo () {
		Make ("Demo", null, 0, 0).AddComponent<Demo> ();
		PlayerController hero = Make ("hero", null, 0, 0).AddComponent<PlayerController> ();
		hero.border_up = Make ("border_up", null, 0, 300).transform;
		hero.border_down = Make ("border_down", null, 0, -300).transform;
		hero.border_left = Make ("border_left", null, -450, 0).transform;
		hero.border_right = Make ("border_right", null, 450, 0).transform;
	}

	/// <summary>
	/// With no parent, the local position is also the world position. SetActive wakes nothing while
	/// a level is loading.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// A text mesh on its own new object, placed like Make.
	/// </summary>
	static tk2dTextMesh Text (string name, GameObject parent, float x, float y) {
		return Make (name, parent, x, y).AddComponent<tk2dTextMesh> ();
	}
}
