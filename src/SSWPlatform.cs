/*
 * Calls named Java methods on the current Android activity, fetched from UnityPlayer's
 * currentActivity static field on every call. Each method builds a fresh class and object handle
 * and passes its arguments straight through. These calls therefore work only in an Android player
 * whose activity defines the matching methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// for adr
/// </summary>
public class SSWPlatform{

	public static void InitSSW(string appid,string secret)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWInit",appid,secret);
	}

	public static void InitSSWADS(string appid)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Besides the app id, a fixed text is passed as the second argument.
		jo.Call("initSSWAD",appid,"游戏大厅");
	}

	public static void ExitSSWADS()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("exitSSW");
	}

	public static void ReportScore(string score)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWUpdateScore",score);
	}

	public static void ShowRank()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank");
	}

	/// <summary>
	/// The ShowRank overloads all call the same Java method name, so the activity must provide a
	/// matching overload for each argument count.
	/// </summary>
	public static void ShowRank(bool order)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank",order);
	}
	
	public static void ShowRank(bool order, string mode)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank",order,mode);
	}

}
