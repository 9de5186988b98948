// Stand-in for the Flurry analytics agent: events are logged.
using UnityEngine;

public class FlurryAgent
{
	static readonly FlurryAgent instance = new FlurryAgent();
	public static FlurryAgent Instance { get { return instance; } }
	public void logEvent(string eventName) { Debug.Log("Flurry event " + eventName); }
}
