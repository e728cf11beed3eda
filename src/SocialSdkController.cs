/*
 * Passes the sharing setup and share requests to the current Android activity's initShare and
 * openShare methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// for adr
/// </summary>
public class SocialSdkController {

	public static void InitSocial(string umengAppKey,string title,string content,string url, bool useQQ, bool useWeixin,bool useWeibo)
	{
		// The array fills the params argument list, so initShare receives seven separate arguments
		// in this order.
		object[] shareArgs = {umengAppKey,title,content,url,useQQ,useWeixin,useWeibo};

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("initShare",shareArgs);
	}

	public static void OpenShare(string shareContent,string shareTitle)
	{
		Debug.Log(shareTitle);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Because string[] converts to object[], the array fills the params list itself, so
		// openShare receives the content and the title as two arguments.
		jo.Call("openShare",new string[]{shareContent,shareTitle});
	}
	public static void OpenShare(string shareContent)
	{
		OpenShare(shareContent,string.Empty);
	}

	


}
