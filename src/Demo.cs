/*
 * Draws two buttons that trigger sharing and feedback through EasySDK and, on Android, sends the
 * Escape key to EasySDK's exit call.
 */
using UnityEngine;

public class Demo : MonoBehaviour {

	void OnGUI(){

		if(GUI.Button(new Rect(200,0,150,80),"Share")){
			EasySDK.CallShare("分享内容","标题");

		}

		if(GUI.Button(new Rect(200,90,150,80),"Feedback")){

			EasySDK.CallFeedBack();

		}
	}

	void Update(){

		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				EasySDK.CallExit();
			}
		}


	}



}
