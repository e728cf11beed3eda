// The rules, branches and error paths that the jobs rest on, grouped by the game's class.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules that the job tests rest on, with one class for each game class, and each test
/// again starts from a fresh launch through Playing. Most tests drive the game with host commands
/// and read statics or found components. The SDKUtil tests feed small hand-written files straight
/// to its rewriting methods and compare the text they return. The cases covered are speed
/// thresholds, refused revives, pause holding timers, calls made before SSWPrefs.Init, first-launch
/// settings, and recycling objects that never came from a pool.
/// </summary>
public class MoveTests : Playing {
	[Fact]
	public void SpeedStepsAt150And250MetresAndObstaclesLeaveOffScreen () {
		Move move = new GameObject ("obstacle").AddComponent<Move> ();
		// Speed steps up only above each threshold: 149 gives 300, 151 gives 350, 250 stays at 350
		// and 251 gives 400.
		foreach (int[] step in new[] { new[] { 149, 300 }, new[] { 151, 350 }, new[] { 250, 350 }, new[] { 251, 400 } }) {
			ButtonScript.scoreNum = step [0];
			EngineLoop.Frame ();
			Assert.Equal (step [1], move.MoveSpeed);
		}
		// An obstacle is destroyed once it passes x = -2000: at -1999 it survives a frame, and at
		// -2001 it is gone, which Unity's overloaded == reports as null.
		move.transform.position = new Vector3 (-1999, 0, 0);
		EngineLoop.Frame ();
		Assert.False (move == null);
		move.transform.position = new Vector3 (-2001, 0, 0);
		EngineLoop.Frame ();
		Assert.True (move == null);
	}
}

public class BGMoveTests : Playing {
	[Fact]
	public void BackgroundStepsBackByItsWidthAndStopsAtGameOver () {
		Host.Start (1);
		// Ten seconds of running leave the background at -43.3 after stepping back by its width;
		// after a hit it stays there, so scrolling stops at game over.
		Play ("click enterGame", "click startGame", "wait 10");
		BGMove background = Find<BGMove> ();
		Assert.Equal (-43.3f, background.transform.position.x, 1);
		Play ("touch head enemy", "wait 1");
		Assert.Equal (-43.3f, background.transform.position.x, 1);
	}
}

public class ButtonScriptTests : Playing {
	[Fact]
	public void ReviveIsRefusedUnder30CoinsAndAfterARevive () {
		PlayerPrefs.SetInt ("YOUR_SSW_APP_ID_coin", 29);
		Host.Start (1);
		// With 29 coins, one short of the 30 a revive costs, the revive button shows nocoin, the
		// game-over panel returns 1.1 seconds later, and no coins are taken.
		Play ("click enterGame", "click startGame", "touch head enemy", "wait 1.1");
		Assert.Contains ("nocoin", Play ("click revive", "show"));
		Assert.Contains ("overBG", Play ("wait 1.1", "show"));
		Assert.Equal (29, ButtonScript.coinNUm);
		ButtonScript.coinNUm = 100;
		// After one paid revive, a second death hides the revive button and a click is refused
		// again; 100 minus the one 30-coin revive leaves 70.
		Play ("click revive", "wait 1.1", "touch head enemy", "wait 1.1");
		Assert.DoesNotContain ("reviveButton", Play ("show"));
		Assert.Contains ("nocoin", Play ("click revive", "show"));
		Assert.Equal (70, ButtonScript.coinNUm);
	}

	[Fact]
	public void PauseHoldsTheGameOverPanelsSecond () {
		Host.Start (1);
		// Pausing right after the hit holds the panel's 1.1-second delay: three paused seconds
		// leave it hidden, and it appears 1.1 seconds after continuing.
		Play ("click enterGame", "click startGame", "touch head enemy", "click pauseButton", "wait 3");
		ButtonScript buttons = Find<ButtonScript> ();
		Assert.False (buttons.overBG.activeSelf);
		Play ("click pauseContine", "wait 1.1");
		Assert.True (buttons.overBG.activeSelf);
	}
}

public class PlayerTests : Playing {
	[Fact]
	public void TheHeadStopsAtItsLimit () {
		Host.Start (1);
		// Holding Up for three seconds stops the head at 472.
		Play ("click enterGame", "click startGame", "key down UpArrow", "wait 3");
		Assert.Equal (472, Find<Player> ().head.transform.localPosition.y, 2);
	}
}

public class HeadTests : Playing {
	[Fact]
	public void ANewRunAfterReturningOnABarLowersTheHeadAgain () {
		Host.Start (1);
		// The first run returns to the title while the head is on a bar; the second run checks
		// that Down still lowers the head to -1.
		Play ("click enterGame", "click startGame", "key down DownArrow", "touch head heng", "key up DownArrow", "click pauseButton", "click pausetReturn");
		Play ("click enterGame", "click startGame", "key down DownArrow", "key up DownArrow");
		Assert.Equal (-1, Find<Player> ().head.transform.localPosition.y, 2);
	}
}

public class SSWPrefsTests : Playing {
	[Fact]
	public void EveryCallIsRefusedBeforeInit () {
		// Before Init, every set and get is refused with one logged error each, four in all; the
		// getters return 0 and an empty string instead of the defaults passed in, and nothing is
		// written under a 10000 prefix.
		string log = Capture (() => {
			SSWPrefs.SetInt ("a", 1);
			SSWPrefs.SetString ("b", "x");
			Assert.Equal (0, SSWPrefs.GetInt ("a", 7));
			Assert.Equal (string.Empty, SSWPrefs.GetString ("b", "y"));
		});
		Assert.False (PlayerPrefs.HasKey ("10000_a"));
		Assert.Equal (4, Regex.Matches (log, "Error: ").Count);
		PlayerPrefs.SetInt ("kept", 1);
		// DeleteAll called before Init leaves keys outside the prefix in place.
		SSWPrefs.DeleteAll ();
		Assert.True (PlayerPrefs.HasKey ("kept"));
	}
}

public class PlayerPrefsControllerTests : Playing {
	[Fact]
	public void FirstLaunchTurnsSoundOnAndReviewOnlyTurnsOn () {
		// On first launch both sounds start on and review starts off, and all three values are
		// written to PlayerPrefs. Toggling review twice leaves it On, so it only ever turns on.
		PlayerPrefsController settings = PlayerPrefsController.Instance;
		Assert.Equal (AudioState.turnOn, settings.bgMusicState);
		Assert.Equal (AudioState.turnOn, settings.soundEffectState);
		Assert.Equal (ReviewState.Off, settings.reviewState);
		Assert.True (PlayerPrefs.HasKey ("Game_BGMusicState") && PlayerPrefs.HasKey ("Game_SoundEffectState") && PlayerPrefs.HasKey ("Game_ReviewState"));
		settings.ChangeReviewState ();
		settings.ChangeReviewState ();
		Assert.Equal (ReviewState.On, settings.reviewState);
	}
}

public class BackgroundMusicControllerTests : Playing {
	[Fact]
	public void MusicTurnedOnWithoutARememberedVolumeGets03ThenTheRememberedOne () {
		// Music saved as off plays at volume 0. Turning it on with no remembered volume gives 0.3,
		// and after ChangePositionAndLoud an off-and-on cycle gives 0.4.
		PlayerPrefs.SetInt ("Game_BGMusicState", (int)AudioState.turnOff);
		BackgroundMusicController music = BackgroundMusicController.Instance;
		music.Play (new AudioClip ("song"));
		Assert.Equal (0, music.audio.volume);
		PlayerPrefsController.Instance.ChangeBgMusicState ();
		Assert.Equal (0.3f, music.audio.volume);
		music.ChangePositionAndLoud ();
		PlayerPrefsController.Instance.ChangeBgMusicState ();
		PlayerPrefsController.Instance.ChangeBgMusicState ();
		Assert.Equal (0.4f, music.audio.volume);
	}
}

public class EasySDKTests : Playing {
	[Fact]
	public void TheAppGoingAwayAndBackPausesAndResumesInTurn () {
		// Starting the scene resumes analytics, and each sleep command then alternates pause and
		// resume, which gives the order below.
		string life = Capture (() => Host.Start (1)) + Play ("wait 0.1", "sleep", "sleep", "sleep");
		string[] calls = Regex.Matches (life, @"UMGameAgent\.(onPause|onResume)").Select (m => m.Groups [1].Value).ToArray ();
		Assert.Equal (new[] { "onResume", "onPause", "onResume", "onPause" }, calls);
	}
}

public class SDKUtilTests : Playing {
	[Fact]
	public void NullOrEmptyValuesAreSkippedOrWrittenAsEachFileRequires () {
		string manifest = Path.Combine (folder, "test.xml");
		File.WriteAllText (manifest, "<meta-data android:name=\"UMENG_APPKEY\" android:value=\"old\"/>\n<meta-data android:name=\"qqAppID\" android:value=\"old\"/>\n<meta-data android:name=\"qqAppSecret\" android:value=\"old\"/>\n");
		// UMENG_APPKEY and qqAppSecret are written empty, while qqAppID keeps its old value.
		Assert.Equal ("<meta-data android:name=\"UMENG_APPKEY\" android:value=\"\"/>\n<meta-data android:name=\"qqAppID\" android:value=\"old\"/>\n<meta-data android:name=\"qqAppSecret\" android:value=\"\"/>\n",
			SDKUtil.readAndriodFile (manifest, null, "w", "w", null, string.Empty, "Portrait"));
		string header = Path.Combine (folder, "test.h");
		File.WriteAllText (header, "NSString *umengAppKey = @\"old\";\nNSString *shareUrl = @\"old\";\nNSString *adsMogokey = @\"old\";\n");
		// In the header only adsMogokey changes, to k; umengAppKey and shareUrl keep their old
		// values.
		Assert.Equal ("NSString *umengAppKey = @\"old\";\nNSString *shareUrl = @\"old\";\nNSString *adsMogokey = @\"k\";\n",
			SDKUtil.readIOSFile (header, null, "w", "w", "q", "q", "t", string.Empty, "k"));
	}

	[Fact]
	public void OrientationNamesBecomeLandscapeOrPortraitOrStayAsTheyAre () {
		string manifest = Path.Combine (folder, "test.xml");
		File.WriteAllText (manifest, "android:screenOrientation=\"old\"\n");
		// AutoRotation is written as landscape, PortraitUpsideDown as portrait, and any other
		// name, such as sensor, is written as it stands.
		foreach (string[] name in new[] { new[] { "AutoRotation", "landscape" }, new[] { "PortraitUpsideDown", "portrait" }, new[] { "sensor", "sensor" } }) {
			Assert.Equal ("android:screenOrientation=\"" + name [1] + "\"\n", SDKUtil.readAndriodFile (manifest, "u", "w", "w", "q", "q", name [0]));
		}
	}
}

public class ObjectPoolTests : Playing {
	[Fact]
	public void AnObjectFromNoPoolIsDestroyedOnRecycle () {
		Transform prefab = new GameObject ("bullet").transform;
		EngineLoop.Prefab (prefab.gameObject);
		// Spawning with no pool made and then recycling destroys the object at the next frame, and
		// no pool count grows.
		Transform loose = prefab.Spawn ();
		loose.Recycle ();
		EngineLoop.Frame ();
		Assert.True (loose == null);
		Assert.Equal (0, ObjectPoolExtensions.Count (prefab));
	}
}
