// One short test for each job the game offers, played from the host or called as the scripts call it.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays each job of the game from start to finish through the host's text commands, then checks
/// the printed show output, the game's statics and the saved PlayerPrefs. Each test gets a fresh
/// launch from Playing, so values put into PlayerPrefs before Host.Start (1) are the ones the title
/// scene reads. Timings rest on the run counting 5 metres a second: 7 seconds give 35m in both the
/// run test and the game-over test. The last tests call the SDK, sound, settings and pool classes
/// directly and read what Capture collected.
/// </summary>
public class JobTests : Playing {
	/// <summary>
	/// PlayerPrefs keys under which the game keeps the coin count and the best distance; tests set
	/// them before the scene starts and read them after a run.
	/// </summary>
	const string Coin = "YOUR_SSW_APP_ID_coin";
	const string Best = "YOUR_SSW_APP_ID_best";

	[Fact]
	public void SplashShowsTheLogoThenLoadsTheGameScene () {
		// The logo scene is still up after 2 seconds, and the game scene is loaded 0.3 seconds
		// later.
		Assert.Contains ("level Logo", Play ("wait 2", "show"));
		Assert.Contains ("level GameScene", Play ("wait 0.3", "show"));
	}

	[Fact]
	public void TitleShowsTheSavedValuesAndPlaysTheMusic () {
		PlayerPrefs.SetInt (Coin, 12);
		PlayerPrefs.SetInt (Best, 34);
		PlayerPrefs.SetInt ("YOUR_SSW_APP_ID_music", 1);
		Host.Start (1);
		string title = Play ("wait 0.1", "show");
		Assert.Contains ("musicButton (400.0, 280.0, 0.0) sprite musicOFF", title);
		Assert.Contains ("coinText (-400.0, 280.0, 0.0) text \"12\"", title);
		// The best distance is shown with an m suffix, so a saved 34 reads "34m".
		Assert.Equal ("34m", Find<ButtonScript> ().bestScore.text);
		Assert.Contains ("BackgroundMusicController (0.0, 0.0, -10.0) sound BGM at volume 0.4 playing", title);
	}

	[Fact]
	public void RunCountsTheDistanceSendsObstaclesAndScrolls () {
		Host.Start (1);
		Assert.Contains ("helpBG", Play ("click enterGame", "show"));
		// Seven seconds at 5 metres a second give the 35m checked below, and the best distance is
		// already saved while the run is still going.
		string run = Play ("click startGame", "wait 7", "show");
		Assert.DoesNotContain ("helpBG", run);
		Assert.Contains ("scoreText (0.0, 280.0, 0.0) text \"35m\"", run);
		Assert.Equal (35, PlayerPrefs.GetInt (Best));
		// Exactly two obstacle clones, each named l followed by a digit, are in the scene after
		// seven seconds.
		Assert.Equal (2, Regex.Matches (run, @"l\d\(Clone\)").Count);
		Assert.Contains ("background (-703.3, 0.0, 0.0)", run);
	}

	[Fact]
	public void AReloadedGameSceneSendsObstaclesAgain () {
		Host.Start (1);
		Play ("click enterGame", "click startGame", "wait 1");
		// Reloading the scene mid-run keeps the statics from the first run; the rest of the test
		// checks that obstacles are sent again and that nothing prints an error.
		Application.LoadLevel (1);
		string run = Play ("wait 0.1", "click enterGame", "click startGame", "wait 7", "show");
		Assert.DoesNotContain ("Error", run);
		Assert.Equal (2, Regex.Matches (run, @"l\d\(Clone\)").Count);
	}

	[Fact]
	public void UpRaisesTheHeadAndDownLowersIt () {
		Host.Start (1);
		Play ("click enterGame", "click startGame", "key down UpArrow", "wait 0.5", "key up UpArrow");
		Player player = Find<Player> ();
		// Half a second of Up lifts the head to 186 and stretches the stick to 1.43; a full second
		// of Down then brings the head to -1.
		Assert.Equal (186, player.head.transform.localPosition.y, 2);
		Assert.Equal (1.43f, player.stick.transform.localScale.y, 2);
		Play ("key down DownArrow", "wait 1", "key up DownArrow");
		Assert.Equal (-1, player.head.transform.localPosition.y, 2);
	}

	[Fact]
	public void CoinsArePickedUpAndABarHandsThePushToTheLeg () {
		Host.Start (1);
		Play ("click enterGame", "click startGame");
		// Touching a coin plays the coin sound once and adds one to the static coin count.
		Assert.Contains ("[sound] AudioController plays once coin at volume 0.5", Play ("touch head coin"));
		Assert.Equal (1, ButtonScript.coinNUm);
		// With Down held and the head on a heng bar, the push goes to the leg, so leng rises above
		// its rest of -100; releasing the key and leaving the bar returns it to -100.
		Play ("key down UpArrow", "wait 0.5", "key up UpArrow", "key down DownArrow", "touch head heng", "wait 0.3");
		Player player = Find<Player> ();
		Assert.True (player.leng.transform.localPosition.y > -100);
		Play ("key up DownArrow", "leave head heng");
		Assert.Equal (-100, player.leng.transform.localPosition.y, 2);
	}

	[Fact]
	public void AnEnemyEndsTheRunAndTheGameOverPanelFollows () {
		Host.Start (1);
		Play ("click enterGame", "click startGame", "wait 7", "touch head coin");
		// The hit shows the boom animation and plays the hit sound at once, but the game-over
		// panel waits: it is absent here and only appears after 1.1 seconds.
		string boom = Play ("touch leng enemy", "show");
		Assert.Contains ("boom (-300.0, -200.0, 0.0) animation 2", boom);
		Assert.Contains ("[sound] AudioController plays once hit at volume 0.5", boom);
		Assert.DoesNotContain ("overBG", boom);
		string over = Play ("wait 1.1", "show");
		Assert.Contains ("overScore (0.0, 60.0, 0.0) text \"35m\"", over);
		Assert.Contains ("bestScore (0.0, 0.0, 0.0) text \"35m\"", over);
		// Game over clears every obstacle clone and saves the one coin picked up during this run.
		Assert.DoesNotContain ("(Clone)", over);
		Assert.Equal (1, PlayerPrefs.GetInt (Coin));
		Assert.Contains ("titleBG", Play ("click overReturn", "show"));
	}

	[Fact]
	public void ReviveSpendsThirtyCoinsAndKeepsTheDistance () {
		PlayerPrefs.SetInt (Coin, 40);
		Host.Start (1);
		// A revive costs 30 coins, so the 40 set above leave 10. The 10m reached in 2 seconds is
		// kept and the run goes on, reaching 15 or 16 after about one more second of running.
		Play ("click enterGame", "click startGame", "wait 2", "touch head enemy", "wait 1.1");
		Assert.Contains ("havecoin", Play ("click revive", "show"));
		Assert.Equal (10, ButtonScript.coinNUm);
		Play ("wait 1.1", "wait 1");
		Assert.True (BGMove.run);
		Assert.InRange (ButtonScript.scoreNum, 15, 16);
	}

	[Fact]
	public void PauseFreezesTheRunAndReturnShowsTheTitle () {
		Host.Start (1);
		// Pausing after 1 second holds the distance at 5 through three seconds of waiting; after
		// continuing, one more second brings it to 10.
		Play ("click enterGame", "click startGame", "wait 1", "click pauseButton", "wait 3");
		Assert.Equal (5, ButtonScript.scoreNum);
		Play ("click pauseContine", "wait 1");
		Assert.Equal (10, ButtonScript.scoreNum);
		string title = Play ("click pausetReturn", "show");
		Assert.Contains ("titleBG", title);
		Assert.DoesNotContain ("pauseBG", title);
		Assert.False (BGMove.run);
	}

	[Fact]
	public void MusicButtonMutesMusicAndEffectsAndHoldsAfterARestart () {
		Host.Start (1);
		// Quit saves the settings and Relaunch reads the prefs file again, so the muted sprite and
		// the zero volume must come back on the title screen.
		string off = Play ("wait 0.1", "click changeMusic", "show", "quit");
		Assert.Contains ("sprite musicOFF", off);
		Assert.Contains ("BackgroundMusicController (0.0, 0.0, -10.0) sound BGM at volume 0 playing", off);
		Assert.Contains ("AudioController (0.0, 0.0, 0.0) sound none at volume 0", off);
		Relaunch ();
		Host.Start (1);
		string again = Play ("wait 0.1", "show");
		Assert.Contains ("sprite musicOFF", again);
		Assert.Contains ("sound BGM at volume 0 playing", again);
	}

	[Fact]
	public void ShareSendsTheBestDistanceAndTheFirstShareGivesCoins () {
		PlayerPrefs.SetInt (Best, 42);
		Host.Start (1);
		// The share text carries the saved best of 42. The 100-coin reward arrives between 5.9 and
		// 6.1 seconds after the first share, and a second share gives nothing.
		Assert.Contains ("currentActivity.openShare(\"我在雪球大冒险中冲刺了42米，你敢来挑战么？\", \"\")", Play ("click share", "wait 5.9"));
		Assert.Equal (0, ButtonScript.coinNUm);
		Play ("wait 0.2");
		Assert.Equal (100, ButtonScript.coinNUm);
		Play ("click share", "wait 7");
		Assert.Equal (100, ButtonScript.coinNUm);
	}

	[Fact]
	public void FeedbackOpensThePhonesFeedbackPage () {
		Host.Start (1);
		Assert.Contains ("currentActivity.ShowFeedback()", Play ("click freeBack"));
	}

	[Fact]
	public void BackExitsOnlyFromTheTitleScreen () {
		Host.Start (1);
		// Escape reaches the phone's exit call on the title screen but not once the game has been
		// entered.
		Assert.Contains ("currentActivity.exitSSW()", Play ("wait 0.1", "key down Escape", "key up Escape"));
		Assert.DoesNotContain ("exitSSW", Play ("click enterGame", "key down Escape", "key up Escape"));
	}

	[Fact]
	public void SdkStartsUmengSharingAndAdsAndTellsUmengOfTheQuit () {
		Host.Start (1);
		// A tenth of a second after the scene starts, analytics, sharing and ads have all been set
		// up.
		string start = Play ("wait 0.1");
		Assert.Contains ("UMGameAgent.init(com.unity3d.player.UnityPlayer.currentActivity)", start);
		Assert.Contains ("UMGameAgent.startLevel(\"Game\")", start);
		Assert.Contains ("UMGameAgent.onResume(com.unity3d.player.UnityPlayer.currentActivity, \"YOUR_UMENG_APP_KEY\", \"360\")", start);
		Assert.Contains ("currentActivity.initShare(\"YOUR_UMENG_APP_KEY\", \"分享标题\", \"分享内容\", \"http://www.sample-studio.example\", true, true, true)", start);
		Assert.Contains ("currentActivity.initSSWAD(\"\", \"游戏大厅\")", start);
		// Quitting reports the end of the process to analytics.
		Assert.Contains ("UMGameAgent.onKillProcess(", Play ("quit"));
	}

	[Fact]
	public void SdkConfigWritesTheKeysTheOrientationAndTheShareImage () {
		Host.Start (1);
		// The config command rewrites the manifest and the header inside this test's own copy of
		// the Assets folder.
		Play ("config LandscapeLeft");
		string manifest = File.ReadAllText (Path.Combine (folder, "Plugins/Android/AndroidManifest.xml"));
		// Parse throws if the rewritten manifest is no longer well-formed XML.
		XDocument.Parse (manifest);
		// The newlines around each expected line check that the written value fills a whole line.
		Assert.Contains ("\n<meta-data android:name=\"UMENG_APPKEY\" android:value=\"YOUR_UMENG_APP_KEY\"/>\n", manifest);
		Assert.Contains ("\n<meta-data android:name=\"qqAppSecret\" android:value=\"YOUR_QQ_APP_SECRET\"/>\n", manifest);
		Assert.Contains ("\nandroid:screenOrientation=\"landscape\"\n", manifest);
		string header = File.ReadAllText (Path.Combine (folder, "Plugins/iOS/MyParameters.h"));
		Assert.Contains ("\nNSString *umengAppKey = @\"YOUR_UMENG_APP_KEY\";\n", header);
		Assert.Contains ("\nNSString *adsMogokey = @\"YOUR_ADSMOGO_KEY\";\n", header);
		// The share image must be copied whole into the ldpi drawable folder; its leading bytes
		// and a length above 68 are checked.
		byte[] image = File.ReadAllBytes (Path.Combine (folder, "Plugins/Android/res/drawable-ldpi/shareimg.jpg"));
		Assert.Equal (new byte[] { 0x89, 0x50, 0x4E, 0x47 }, image.Take (4));
		Assert.True (image.Length > 68);
	}

	[Fact]
	public void SSWPrefsKeepsValuesUnderTheAppIdsPrefix () {
		// Init sets the prefix: with "77", the key "a" is stored as "77_a".
		SSWPrefs.Init ("77");
		SSWPrefs.SetInt ("a", 1);
		SSWPrefs.SetFloat ("b", 2.5f);
		SSWPrefs.SetString ("c", "x");
		Assert.Equal (1, PlayerPrefs.GetInt ("77_a"));
		Assert.Equal (2.5f, SSWPrefs.GetFloat ("b"));
		Assert.Equal ("x", SSWPrefs.getString ("c"));
		// A missing key returns the default passed in, here 5.
		Assert.Equal (5, SSWPrefs.GetInt ("none", 5));
		SSWPrefs.DeleteKey ("a");
		Assert.False (PlayerPrefs.HasKey ("77_a"));
		// Save writes the prefixed keys into the file at PlayerPrefs.path.
		SSWPrefs.Save ();
		Assert.Contains ("77_b", File.ReadAllText (PlayerPrefs.path));
		SSWPrefs.DeleteAll ();
		Assert.False (PlayerPrefs.HasKey ("77_b"));
	}

	[Fact]
	public void SSWPlatformReachesThePhonesSSWSide () {
		// Each SSWPlatform overload becomes a call with the same arguments on the phone's current
		// activity.
		string calls = Capture (() => {
			SSWPlatform.InitSSW ("id", "secret");
			SSWPlatform.ReportScore ("99");
			SSWPlatform.ShowRank ();
			SSWPlatform.ShowRank (true);
			SSWPlatform.ShowRank (false, "week");
		});
		Assert.Contains ("currentActivity.SSWInit(\"id\", \"secret\")", calls);
		Assert.Contains ("currentActivity.SSWUpdateScore(\"99\")", calls);
		Assert.Contains ("currentActivity.SSWShowRank()", calls);
		Assert.Contains ("currentActivity.SSWShowRank(true)", calls);
		Assert.Contains ("currentActivity.SSWShowRank(false, \"week\")", calls);
	}

	[Fact]
	public void MusicLoopsAndEffectsPlayOnce () {
		AudioClip song = new AudioClip ("song");
		string sound = Capture (() => {
			BackgroundMusicController.Instance.Play (song);
			BackgroundMusicController.Instance.Play (song);
			EffectMusicController.Instance.Play (new AudioClip ("jump"));
			EffectMusicController.Instance.PlayButtonAudio ();
			EffectMusicController.Instance.Stop ();
		});
		// Playing the song that is already playing does not start it again, so it is reported
		// once; music loops, while effects play once at volume 0.5.
		Assert.Single (Regex.Matches (sound, "BackgroundMusicController plays song"));
		Assert.True (BackgroundMusicController.Instance.audio.loop);
		Assert.Contains ("[sound] AudioController plays once jump at volume 0.5", sound);
		Assert.Contains ("[sound] AudioController plays once button_click at volume 0.5", sound);
		Assert.Contains ("[sound] AudioController stops", sound);
	}

	[Fact]
	public void SettingsKeepTheMusicEffectsAndReviewStates () {
		// Each Change call flips a setting away from its first-launch value and saves it: both
		// sounds go off, review goes on, and muting sets both volumes to 0.
		PlayerPrefsController.Instance.ChangeBgMusicState ();
		PlayerPrefsController.Instance.ChangeSoundEffectState ();
		PlayerPrefsController.Instance.ChangeReviewState ();
		Assert.Equal ((int)AudioState.turnOff, PlayerPrefs.GetInt ("Game_BGMusicState"));
		Assert.Equal ((int)AudioState.turnOff, PlayerPrefs.GetInt ("Game_SoundEffectState"));
		Assert.Equal ((int)ReviewState.On, PlayerPrefs.GetInt ("Game_ReviewState"));
		Assert.Equal (0, BackgroundMusicController.Instance.audio.volume);
		Assert.Equal (0, EffectMusicController.Instance.audio.volume);
	}

	[Fact]
	public void DragMovesTheHeroInsideTheBorders () {
		Host.Start (2);
		// Dragging from 480 320 to 580 370 moves the hero by the same 100 and 50; a much larger
		// drag stops at the border, at (440, -290).
		Assert.Contains ("hero (100.0, 50.0, 0.0)", Play ("mouse down 480 320", "mouse move 580 370", "mouse up", "show"));
		Assert.Contains ("hero (440.0, -290.0, 0.0)", Play ("mouse down 480 320", "mouse move 2000 -2000", "mouse up", "show"));
	}

	[Fact]
	public void DemoButtonsReachThePhone () {
		Host.Start (2);
		// The demo scene's GUI buttons and Escape reach the same phone calls as the game does.
		string calls = Play ("gui Share", "gui Feedback", "key down Escape", "key up Escape");
		Assert.Contains ("currentActivity.openShare(\"分享内容\", \"标题\")", calls);
		Assert.Contains ("currentActivity.ShowFeedback()", calls);
		Assert.Contains ("currentActivity.exitSSW()", calls);
	}

	[Fact]
	public void APooledPrefabComesBackAsTheSameInstance () {
		Transform prefab = new GameObject ("bullet").transform;
		EngineLoop.Prefab (prefab.gameObject);
		// Once a pool exists, Recycle deactivates the instance and keeps it, and the next Spawn
		// hands back that same object and empties the pool again.
		prefab.CreatePool ();
		Transform first = prefab.Spawn (new Vector3 (1, 2, 0));
		Assert.Equal (new Vector3 (1, 2, 0), first.position);
		first.Recycle ();
		Assert.False (first.gameObject.activeSelf);
		Assert.Equal (1, ObjectPoolExtensions.Count (prefab));
		Transform second = prefab.Spawn ();
		Assert.Same (first, second);
		Assert.True (second.gameObject.activeSelf);
		Assert.Equal (0, ObjectPoolExtensions.Count (prefab));
	}
}
