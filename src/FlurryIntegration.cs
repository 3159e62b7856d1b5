using UnityEngine;

/// <summary>
/// Analytics events. There is no analytics service here, so each event is logged the way
/// Store.UnLock logs its events.
/// </summary>
public class FlurryIntegration : MonoBehaviour
{
	private static FlurryIntegration _instance = null;
	public static FlurryIntegration SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(FlurryIntegration)) as FlurryIntegration;
			}
			return _instance;
		}
	}

	public void LogEventsFlurry (string eventName)
	{
		Debug.Log ("Flurry Event ==>" + eventName);
	}
}
