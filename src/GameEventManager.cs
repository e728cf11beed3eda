using UnityEngine;

/// <summary>
/// Static events: a run starts, ends in a game over, or is stopped to return to the title.
/// </summary>
public class GameEventManager {
	public delegate void GameEvent ();
	//开始
	public static event GameEvent GameStart;

	public static event GameEvent GameOver;

	public static event GameEvent GameStop;

	public static void triggerGameStart(){
		// Raising an event with no subscribers does nothing.
		if (GameStart != null) {    	
			GameStart();    
		}
	}

	public static void triggerGameOver(){
		if (GameOver != null) {    	
			GameOver();    
		}
	}

	public static void triggerGameStop(){
		if (GameStop != null) {    	
			GameStop();    
		}
	}
}
