/*
 * Keeps one sound-effect player alive across scenes, built the same way as the music singleton. It
 * plays clips as one-shots from the main camera's position, so several effects can overlap. Its
 * volume is 0.5 or 0, following the sound-effect state in PlayerPrefsController.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour {	
	private static EffectMusicController instance;
	private GameObject cameraTemp;
	private AudioSource audioSrc;
	private AudioClip buttonAudioClip;
	
	public static EffectMusicController Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(EffectMusicController)) as EffectMusicController;
				if (instance == null) {
					instance = new GameObject ("AudioController").AddComponent<EffectMusicController> ();
				}
			}
			return instance;
		}
	}
	
	void Awake(){
		cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");

		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			// Only the instance that becomes the singleton loads the shared button click from
			// Resources.
			buttonAudioClip = (AudioClip)Resources.Load("button_click");
					
		} else {
			if (instance != this) {
				Destroy (gameObject);
				return;
			}
		}	
		Setup ();
	}
	
	void Setup () {
		if(audioSrc == null){
			audioSrc = gameObject.GetComponent <AudioSource> ();
		}
		
		// The volume is set from the saved state only when the AudioSource is added here.
		if (audioSrc == null) {
			audioSrc = gameObject.AddComponent<AudioSource> ();
			audioSrc.playOnAwake = false;		
			CheckSoundEffectState();
		}
	}
	
	//播放指定音效
	public void Play (AudioClip clip){		
		if(camera == null){
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}				
		// The source moves onto the main camera's position before each one-shot.
		gameObject.transform.position = cameraTemp.transform.position;			
		audioSrc.PlayOneShot (clip);
	}
	
	//停止音效
	public void Stop () {
		audioSrc.Stop ();
	}
	
	//播放Button音效内置
	public void PlayButtonAudio () {		
		if(camera == null){
			cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		}		
		gameObject.transform.position = cameraTemp.transform.position;	
			
		audioSrc.PlayOneShot (buttonAudioClip);
	}
	
	//查看音效状态
	public void CheckSoundEffectState () {
		if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn ){
			//--------设置音效音量			
			audioSrc.volume = 0.5f;
		}else {
			audioSrc.volume = 0;
		}
	}
}
