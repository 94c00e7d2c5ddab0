// Stand-in for the Google Analytics plug-in: no service is asked, each screen name is logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("[analytics] screen " + title); }
}
