// Stand-ins for the plug-ins that the scripts call: the tween, analytics and ads. Each prints what
// it was asked, so that a run shows it.
using UnityEngine;

// The gun's tween: the scripts only turn it on.
public class TweenRotation : MonoBehaviour { }

public class GoogleAnalyticsV3 : MonoBehaviour {

	public void LogScreen (string title) => print ("analytics screen: " + title);

	public void LogEvent (EventHitBuilder hit) => print ("analytics event: " + hit.category + " |" + hit.action + "| " + hit.value);
}

public class EventHitBuilder {
	public string category, action;
	public long value;

	public EventHitBuilder SetEventCategory (string category) { this.category = category; return this; }
	public EventHitBuilder SetEventAction (string action) { this.action = action; return this; }
	public EventHitBuilder SetEventValue (long value) { this.value = value; return this; }
}

public class HZIncentivizedAd {

	public static void fetch (string tag) => Debug.Log ("ad: fetch incentivized video");
}

// The script of the ads object (tagged ads_obj).
public class ads_manager : MonoBehaviour {

	void showHeyzapp () => print ("ad: heyzap");

	void ShowInterstitial () => print ("ad: interstitial");

	void ShowUnity () => print ("ad: unity");
}
