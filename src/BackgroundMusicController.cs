/*
 * Keeps one looping music player alive across scene loads. The Instance getter finds or creates
 * the component, and Awake keeps the first copy and destroys any later one. Play follows the main
 * camera and restarts only when a different clip is asked for. Volume comes from the
 * background-music on/off state held by PlayerPrefsController.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
	private static BackgroundMusicController instance;
	private AudioSource audioSrc;
	private float volume;
	
	public static BackgroundMusicController Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(BackgroundMusicController)) as BackgroundMusicController;
				if (instance == null) {
					instance = new GameObject ("BackgroundMusicController").AddComponent<BackgroundMusicController> ();
				}
			}
			return instance;
		}
	}
	
	void Awake(){
		Debug.Log ("awake+++++++BackgroundMusicController");
		// The first instance to wake claims the singleton and survives scene changes; a duplicate
		// destroys its object and returns before Setup.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			if (instance != this) {
				Destroy (gameObject);
				return;
			}
		}		
		Setup ();
	}
	
	//初始化BGMusic的包括位置和是否播放音乐
	void Setup () {
		if(audioSrc == null){
			audioSrc = gameObject.GetComponent <AudioSource> ();
		}
		
		// Loop, playOnAwake and the starting volume are set only when the AudioSource had to be
		// added here; an AudioSource already on the object keeps its own settings.
		if (audioSrc == null) {
			audioSrc = gameObject.AddComponent<AudioSource> ();
			
			audioSrc.playOnAwake = false;
			audioSrc.loop=true;
			CheckBGMusicState();
		}					
	}
	
	//播放指定音乐clip
	public void Play (AudioClip clip){		
		if (!audio.isPlaying) {			
			ChangePositionAndLoud ();	
			audioSrc.clip = clip;
			audioSrc.Play ();
		} else {
			ChangePositionAndLoud ();				
			// Asking for the clip that is already playing leaves playback running, so calling Play
			// again, as ButtonScript.Start does, does not restart the track.
			if(audio.clip != clip){
				audioSrc.Stop ();
				audioSrc.clip = clip;
				audioSrc.Play ();
			}	
		}
	}
	
	//更换背景音乐位置和音量（默认）
	public void ChangePositionAndLoud () {			
			GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");	
			gameObject.transform.position = camera.transform.position;
				//是否开启背景音乐
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn ){			
			if(Application.loadedLevelName == "GameScene")
				//--------设置关卡背景音乐大小
				audioSrc.volume = 0.4f;
			else 
				//-----------设置其他背景音乐大小	
				audioSrc.volume = 0.4f;
			// The cached volume lets CheckBGMusicState bring the level back when music is switched
			// on again.
			volume = audioSrc.volume;
		}
	}
	
	//更换背景音乐位置（手动更换音量）
	public void ChangePosition () {			
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");	
		gameObject.transform.position = camera.transform.position;
	}
	
	//检查背景音乐音量状态
	public void CheckBGMusicState () {
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn ){
			// volume stays 0 until ChangePositionAndLoud has run with music on, so switching music
			// on before any Play gives the 0.3 default; after that the cached 0.4 comes back.
			if(volume == 0){
				//--------设置背景音乐大小默认
				audioSrc.volume = 0.3f;
			}else{
				audioSrc.volume = volume;
			}							
		}else {
			audioSrc.volume = 0;
		}
	}	
}
