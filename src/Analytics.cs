/*
 * Logs the loaded scene's name as a screen view with Google Analytics when the component starts.
 */
using UnityEngine;

public class Analytics : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;
	// Use this for initialization
	void Start () {
        googleAnalytics.LogScreen(Application.loadedLevelName);
    }
	
}
