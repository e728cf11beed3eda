/*
 * Wraps the UMGameAgent Java class for analytics calls, each of which passes the current activity
 * as the context. Both handles are created once, when SingletonHolder's static constructor runs on
 * the first use of Agent or Context. InitUmeng also sets the public channel field that callers
 * pass to onResume.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// for adr
/// </summary>
public class UmengController {

	public static string channel=null;

	public static void InitUmeng(string appkey)
	{
		channel="360";
		// UMGameAgentInit touches Agent first, which triggers SingletonHolder's creation of both
		// Java handles.
		UMGameAgentInit ();

		Agent.CallStatic("startLevel","Game");

	}

	public static void UmengFeedBack()
	{
		// Unlike the other calls, this one disposes its class and activity handles after the call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("ShowFeedback");
		}
	}




	protected static AndroidJavaClass Agent {
		get {
			return SingletonHolder.instance_mobclick;
		}
	}
	
	protected static AndroidJavaObject Context {
		get {
			return SingletonHolder.instance_context;
		}
	}
	



	public static void UMGameAgentInit ()
	{
		Agent.CallStatic ("init" , Context);
	}
	
	
	public static void onResume ()
	{
		Agent.CallStatic ("onResume" , Context);
	}
	
	
	public static void onResume (string appkey ,string channelId)
	{
		Agent.CallStatic ("onResume" , Context, appkey, channelId);
	}
	
	
	public static void onPause ()
	{
		Agent.CallStatic ("onPause" , Context);
	}
	
	public static void onKillProcess ()
	{
		Agent.CallStatic ("onKillProcess" , Context);
	}

	
	private static class SingletonHolder {
		public static AndroidJavaClass instance_mobclick;
		public static AndroidJavaObject instance_context;
		
		static SingletonHolder ()
		{
			
			instance_mobclick = new AndroidJavaClass("com.umeng.analytics.game.UMGameAgent");
			
			// The agent class is handed to UMGameAnalyticsTool before the activity context is
			// fetched.
			UMGameAnalyticsLibForAndroid.UMGameAnalyticsTool.Init(instance_mobclick);
			
			
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
	}
}
