using UnityEngine;

/// <summary>
/// Static events. GameStart and gameStart are separate events that differ only in case.
/// </summary>
public class GameEventManager {
	public delegate void GameEvent ();
	//开始
	public static event GameEvent GameStart;

	public static event GameEvent GameOver;

	public static event GameEvent gameStart;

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

	public static void triggergameStart(){
		if (gameStart != null) {    	
			gameStart();    
		}
	}
}
