/*
 * Keeps one persistent component that holds the sharing and analytics settings and forwards static
 * calls to the Android bridge classes. Awake keeps the first instance alive across scenes and
 * destroys later copies. Start then initialises analytics, reports a resume, sets up sharing from
 * the configured fields and starts the ads platform. Static Call methods route through the stored
 * instance to private methods that call SocialSdkController, UmengController and SSWPlatform.
 * Pause, resume and quit events are reported to UmengController, and the public callback methods
 * only log.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class EasySDK : MonoBehaviour {

	private static EasySDK instance;

	/// <summary>
	/// 工厂方法（单例模式）
	/// </summary>
	public static EasySDK Instance
	{
		// Looks for an existing component in the scene first, and creates a new GameObject named
		// EasySDK only when none is found.
		get
		{
			if (instance == null) 
			{
				instance = FindObjectOfType (typeof(EasySDK)) as EasySDK;
				if (instance == null) 
				{
					
					instance = new GameObject ("EasySDK").AddComponent<EasySDK> ();
				}
			}

			return instance;
		}
		
	}

	//	umeng data config start
	public Texture2D shareimg;
	public string umengAppKey="YOUR_UMENG_APP_KEY";
	public bool shareUseQQ = true;
	public bool shareUseWeixin = true;
	public bool shareUseWeibo = true;
	public string weixinAppId = "YOUR_WEIXIN_APP_ID";
	public string weixinAppSecret = "YOUR_WEIXIN_APP_SECRET";
	public string qqAppId="YOUR_QQ_APP_ID";
	public string qqAppSecret = "YOUR_QQ_APP_SECRET";
	public string shareTitle="分享标题";
	private string shareContent = "分享内容";
	public string shareUrl = "http://www.sample-studio.example";

	private string adsMogoKey="YOUR_ADSMOGO_KEY";

	/// <summary>
	/// True means the next OnApplicationPause call that changes the state is a pause, false a resume.
	/// </summary>
	private bool isPause=true;

	public string sswAppId=string.Empty;
	public string sswAppkey=string.Empty;
	//	umeng data config end


	#region iOS API declaration (interface with iOS SDK)
	
	// Native interface
	[DllImport ("__Internal")]
	public static extern void _umengShare (string shareContent);
	
	[DllImport ("__Internal")]
	public static extern void _umengFeedBack ();

	[DllImport ("__Internal")]
	public static extern void _initAds(int adsPoint);

	[DllImport ("__Internal")]
	public static extern void _showAds();

	[DllImport ("__Internal")]
	public static extern void _hideAds();

	[DllImport ("__Internal")]
	public static extern void _purchases(string productID);
	
	#endregion
	
	#region iOS C# interface
	
	/// <summary>
	/// Each static Call method reads the instance field directly rather than the Instance property,
	/// so an EasySDK must already have run Awake before these are used.
	/// </summary>
	public static void CallShare (string shareContent)
	{
		instance.UmengShare (shareContent);
	}
	
	public static void CallShare (string shareContent,string shareTitle)
	{
		instance.UmengShare (shareContent,shareTitle);
	}
	
	
	public static void CallFeedBack ()
	{
		instance.UmengFeedBack();
	}


	public static void CallInitAds(int adsPoint)
	{

	}

	public static void CallShowAds()
	{

	}

	public static void CallHideAds()
	{

	}

	public static void CallPurchases(string productID)
	{
		
	}
	
	/// <summary>
	/// Rewrites the Android manifest and the iOS header under the project's data path with this
	/// component's field values, and orientationStr picks the manifest's screen orientation.
	/// </summary>
	public void SSWSdkConfig(string orientationStr)
	{
		SDKUtil.AndriodConfig (shareimg,umengAppKey,weixinAppId,weixinAppSecret,qqAppId,qqAppSecret,orientationStr);
		
		SDKUtil.IOSConfig (umengAppKey,weixinAppId,weixinAppSecret,qqAppId,qqAppSecret,shareTitle,shareUrl,adsMogoKey);
	}
	
	public void ShareCallBack()
	{
		
		Debug.Log("UnityShareCallBack");			
		
	}
	
	public void ShareCallBackFailed()
	{
		Debug.Log("UnityShareCallBackFailed");			
	}
	
	public void PaySuccess(string productID)
	{
		Debug.Log("PaySuccess-"+productID);	
	}
	
	public void PayFailed(string productID)
	{
		Debug.Log("PayFailed-"+productID);	
	}

	//ssw exit
	public static void CallExit()
	{
		instance.ExitSSW ();
	}
	#endregion



	void Awake()
	{
		Debug.Log ("awake+++++++EasySDK");
		// The first instance to wake becomes the shared one and survives scene loads, while any
		// later EasySDK destroys its own GameObject and returns early.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(instance != this)
		{
			Destroy(gameObject);
			return;
		}
	}


	// Use this for initialization
	void Start () {

		// InitUmeng must run first because it sets UmengController.channel, which the onResume
		// call on the next line passes on.
		UmengController.InitUmeng (umengAppKey);

		UmengController.onResume (umengAppKey,UmengController.channel);

		SocialSdkController.InitSocial (umengAppKey, shareTitle, shareContent, shareUrl, shareUseQQ , shareUseWeixin , shareUseWeibo);

		SSWPlatform.InitSSWADS (sswAppId);

	}

	/// <summary>
	/// The engine says whether the app is paused. A call that changes nothing, such as the
	/// not-paused call some platforms make at startup, is ignored: Start reports the first resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		// Example: isPause starts true, so pause(true) matches, calls onPause and flips isPause to
		// false; a second pause(true) now differs and returns; pause(false) then matches and
		// reports onResume.
		if(pauseStatus!=isPause)
		{
			return;
		}
		if(isPause)
		{
			UmengController.onPause();
		}
		else
		{
			UmengController.onResume(umengAppKey,UmengController.channel);
		}
		isPause=!isPause;
	}

	void OnApplicationQuit() 
	{
		UmengController.onKillProcess();
	}


	void UmengShare(string shareContent)
	{
		SocialSdkController.OpenShare(shareContent);

	}

	void UmengShare(string shareContent,string shareTitle)
	{
		SocialSdkController.OpenShare(shareContent,shareTitle);
		
	}

	void UmengFeedBack()
	{
		UmengController.UmengFeedBack();
	}

	void ExitSSW()
	{
		SSWPlatform.ExitSSWADS ();
	}
	
}
