// Stand-in for the Umeng game-analytics plugin for Unity, whose Init UmengController hands the
// UMGameAgent Java class to. The phone side is not here: it only notes the call.
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid {

	public class UMGameAnalyticsTool {
		public static void Init (AndroidJavaClass agent) {
			Debug.Log ("[umeng] plugin ready");
		}
	}
}
