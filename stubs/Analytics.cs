// Stand-ins for the analytics SDKs: Flurry (namespace Analytics) and the GoogleAnalyticsV4
// component that the analytics prefab carries. Each hit is logged instead of sent.
using UnityEngine;

namespace Analytics
{
	public class Flurry
	{
		public static readonly Flurry Instance = new Flurry();

		public void StartSession(string androidApiKey, string iosApiKey) { Debug.Log("flurry: session started with " + androidApiKey); }
		public void LogEvent(string eventName) { Debug.Log("flurry: event " + eventName); }
	}
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	/// <summary>The tracker outlives scene loads, as the screens logged after each load need it.</summary>
	void Awake() { DontDestroyOnLoad(gameObject); }

	public void StartSession() { Debug.Log("google analytics: session started"); }
	public void LogScreen(string title) { Debug.Log("google analytics: screen " + title); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Debug.Log("google analytics: event " + eventCategory + "/" + eventAction + "/" + eventLabel + " " + value); }
}
