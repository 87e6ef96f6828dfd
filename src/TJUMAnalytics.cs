using UnityEngine;


/// <summary>
/// Tj UM analytics.
/// </summary>
public class TJUMAnalytics : MonoBehaviour {
	public string appKey_android;		// Android only
	public string appKey_ios;			// iOS only

	// Use this for initialization
	void Start () {
		// Only iOS and Android start analytics, each with its own inspector key. Other platforms,
		// including the editor, skip it.
		switch(Application.platform){
		    case RuntimePlatform.IPhonePlayer:
				Umeng.Analytics.StartWithAppKeyAndChannelId(appKey_ios, TJGA.ChannelId);
		        break;
		    case RuntimePlatform.Android:
				Umeng.Analytics.StartWithAppKeyAndChannelId(appKey_android, TJGA.ChannelId);
		        break;
		    default:
		        break;
		}
	}
}
