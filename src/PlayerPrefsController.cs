/*
 * Holds the background-music, sound-effect and review states, loading them from PlayerPrefs when
 * the lazily built singleton is first used. Each toggle saves the new state. For the two audio
 * states it also tells the matching audio singleton to reapply its volume, which creates that
 * singleton if it does not exist yet.
 */
using UnityEngine;

public class PlayerPrefsController {
	private const string Game_BGMusicState = "Game_BGMusicState";
	private const string Game_SoundEffectState = "Game_SoundEffectState";
	private const string Game_ReviewState = "Game_ReviewState";
	
	public AudioState bgMusicState;
	public AudioState soundEffectState;
	public ReviewState reviewState;
	
	private static PlayerPrefsController instance;
	
	public static PlayerPrefsController Instance {
		get {
			if(instance == null ){
				// GetAllPrefs runs once, when the singleton is first created.
				instance = new PlayerPrefsController();
				instance.GetAllPrefs();				
			}
			return instance;
		}
	}
	
	/// <summary>
	/// A missing key is written with its default (both audio states on, review Off), so later runs
	/// read a stored value.
	/// </summary>
	private void GetAllPrefs () {
		if(PlayerPrefs.HasKey(Game_BGMusicState)) {
			bgMusicState = (AudioState) PlayerPrefs.GetInt(Game_BGMusicState);
		}else{
			bgMusicState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_BGMusicState,(int)bgMusicState);			
		}
		
		if(PlayerPrefs.HasKey(Game_SoundEffectState)) {
			soundEffectState =  (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
		}else{
			soundEffectState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_SoundEffectState,(int)soundEffectState);	
		}
		
		if(PlayerPrefs.HasKey(Game_ReviewState)) {
			reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
		}else{
			reviewState = ReviewState.Off;
			PlayerPrefs.SetInt(Game_ReviewState,(int)reviewState);	
		}
	}
	
	//改变背景音乐的状态
	public void ChangeBgMusicState () {
		if(bgMusicState == AudioState.turnOn){
			bgMusicState = AudioState.turnOff;
		}else{
			bgMusicState = AudioState.turnOn;
		}
		PlayerPrefs.SetInt(Game_BGMusicState,(int)bgMusicState);		
		BackgroundMusicController.Instance.CheckBGMusicState();
	}
	
	//改变音效的状态
	public void ChangeSoundEffectState() {
		if(soundEffectState == AudioState.turnOn){
			soundEffectState = AudioState.turnOff;
		}else{
			soundEffectState = AudioState.turnOn;
		}	
		Debug.Log(soundEffectState);
		PlayerPrefs.SetInt(Game_SoundEffectState,(int)soundEffectState);	
		EffectMusicController.Instance.CheckSoundEffectState();
	}
	
	//改变评论状态
	public void  ChangeReviewState() {
		// The review state only goes from Off to On; a call when it is already On changes and
		// saves nothing.
		if(reviewState == ReviewState.Off){
			reviewState = ReviewState.On;
			PlayerPrefs.SetInt(Game_ReviewState,(int)reviewState);
		}
	}
}
