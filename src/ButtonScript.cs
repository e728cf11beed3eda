/*
 * Runs the game's screens and run state. It reads the saved music, coin and best-score values,
 * then answers the static GameStart, GameOver and GameStop events by setting the static run flags
 * of Move, BGMove and Player and by switching the title, help, pause and game-over panels. Update
 * adds distance while BGMove.run is set and sends score, coins and best score to the text meshes
 * and SSWPrefs every frame. A revive spends coins to raise GameStart again without clearing the
 * score, once per run.
 */
using UnityEngine;
using System.Collections;

public class ButtonScript : MonoBehaviour
{
	public GameObject titleBG;
	public GameObject mainGame;
	public GameObject pauseBG;
	public GameObject overBG;
	public GameObject helpBG;
	public GameObject Music;
	public GameObject reviveButton;

	public static int scoreNum;
	public static int coinNUm;

	public tk2dTextMesh scoreText;
	public tk2dTextMesh coinText;
	public tk2dTextMesh overScore;
	public tk2dTextMesh bestScore;

	public AudioClip BGM;

	public GameObject nocoin;
	public GameObject havecoin;

	private float Score;
	private int bestscoreNum;
	private int music;

	private bool isShare;
	private bool isRevive;
	private int reviveNum;
	
	void Awake()
	{		
		isShare = false;
		// Init has to come before the reads below; without it SSWPrefs logs an error and each
		// GetInt returns 0.
		SSWPrefs.Init("YOUR_SSW_APP_ID");
		music = SSWPrefs.GetInt("music");
		coinNUm = SSWPrefs.GetInt("coin");
		bestscoreNum = SSWPrefs.GetInt("best");
		// A stored music value of 1 means muted; changeMusic flips it and keeps this sprite in
		// step.
		if (music == 1)
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicOFF");
		}
		else
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicON");
		}
	}

	// Use this for initialization
	void Start()
	{
		BackgroundMusicController.Instance.Play (BGM);
		// OnDestroy removes these handlers so the static events never call into a destroyed
		// component.
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.GameStop += stop;
	}

	void OnDestroy()
	{
		GameEventManager.GameStart -= GameStart;
		GameEventManager.GameOver -= GameOver;
		GameEventManager.GameStop -= stop;
	}

	void GameStart()
	{
		Move.run = true;
		BGMove.run = true;
		Player.run = true;
		Move.die = false;
		// A revive raises GameStart too, and isRevive keeps the score and revive count from the
		// run that just ended.
		if (!isRevive)
		{
			Score = 0;
			reviveNum = 0;
		}
	}

	void GameOver()
	{
		Move.run = false;
		BGMove.run = false;
		Player.run = false;
		isRevive = false;
		// The game-over panel shows one second later, in over, after Move.die is set.
		StartCoroutine ("over");
		SSWPrefs.SetInt ("coin", coinNUm);
	}

	void stop()
	{
		Move.run = false;
		BGMove.run = false;
		Player.run = false;
		isRevive = false;
		Move.die = true;
	}

	IEnumerator over()
	{
		yield return new WaitForSeconds (1);
		Move.die = true;
		overBG.SetActive (true);
	}

	void enterGame()
	{
		titleBG.SetActive (false);
		overBG.SetActive (false);
		mainGame.SetActive (true);
		helpBG.SetActive (true);
		Move.die = false;
		Score = 0;
	}

	void startGame()
	{
		helpBG.SetActive (false);
		GameEventManager.triggerGameStart ();
	}

	void changeMusic()
	{
		PlayerPrefsController.Instance.ChangeBgMusicState();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
		if (music == 0)
		{
			Debug.Log ("musicOFF");
			music = 1;
			SSWPrefs.SetInt("music",music);
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicOFF");
		}
		else
		{
			Debug.Log ("musicON");
			music = 0;
			SSWPrefs.SetInt("music",music);
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("musicON");
		}
	}

	void pauseButton()
	{
		pauseBG.SetActive (true);
		Time.timeScale = 0;
	}

	void pauseContine()
	{
		pauseBG.SetActive (false);
		Time.timeScale = 1;
	}

	void pausetReturn()
	{
		// Time is restored before GameStop is raised, so the title screen runs at normal speed.
		Time.timeScale = 1;
		pauseBG.SetActive (false);
		GameEventManager.triggerGameStop ();
		overBG.SetActive (false);
		titleBG.SetActive (true);
	}

	void overReturn()
	{
		overBG.SetActive (false);
		titleBG.SetActive (true);
	}

	void freeBack()
	{
		EasySDK.CallFeedBack();
	}

	void share()
	{
		string shareContent = "我在雪球大冒险中冲刺了" + bestscoreNum + "米，你敢来挑战么？";
		EasySDK.CallShare(shareContent);
		// Only the first share since this component woke grants coins: giveCoin adds 100 after six
		// seconds.
		if (!isShare)
		{
			StartCoroutine ("giveCoin");
		}
		isShare = true;
	}

	void revive()
	{
		// Needs at least 30 coins and no revive yet this run. For example, 45 coins leaves 15
		// after succeed, and the revive button stays hidden while reviveNum is above 0.
		if (coinNUm > 29 && reviveNum < 1 )
		{
			StartCoroutine("succeed");
		}
		else
		{
			StartCoroutine("fail");
		}
	}

	IEnumerator succeed()
	{
		coinNUm -= 30;
		reviveNum++;
		isRevive = true;
		overBG.SetActive(false);
		havecoin.SetActive(true);
		yield return new WaitForSeconds(1);
		GameEventManager.triggerGameStart();
		havecoin.SetActive(false);
	}

	IEnumerator fail()
	{
		overBG.SetActive(false);
		nocoin.SetActive(true);
		yield return new WaitForSeconds(1);
		overBG.SetActive(true);
		nocoin.SetActive(false);
	}

	IEnumerator giveCoin()
	{
		yield return new WaitForSeconds(6);
		coinNUm += 100;
	}

	void Update()
    {
		if (BGMove.run)
		{			
			// Distance grows by 5 per second of scaled time, so 12.5 seconds of running shows 62m;
			// it stops while paused because timeScale is 0.
			Score += Time.deltaTime*5;
		}
		scoreNum = (int)Score;
		// The best score is written to SSWPrefs on every frame that beats it.
		if (bestscoreNum < scoreNum)
		{
			bestscoreNum = scoreNum;
			SSWPrefs.SetInt("best", bestscoreNum);
		}
		scoreText.text = string.Empty + scoreNum + "m";
		overScore.text = string.Empty + scoreNum + "m";
		coinText.text = string.Empty + coinNUm;
		bestScore.text = string.Empty + bestscoreNum+ "m";

		SSWPrefs.SetInt("coin", coinNUm);
		if (reviveNum > 0)
		{
			reviveButton.SetActive(false);
		}
		else
		{
			reviveButton.SetActive(true);
		}
		// Escape exits the app only from the title screen; anywhere else it does nothing.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (titleBG.activeSelf)
			{
				EasySDK.CallExit();
			}
		}
	}
}
