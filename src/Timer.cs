using UnityEngine;

/// <summary>
/// Toggle is true once each time the set duration has passed.
/// </summary>
public class Timer : MonoBehaviour {

	private float timeDuration;
	private float startTime;

	public void SetTimeDuration(float t)
	{
		timeDuration = t;
		startTime = Time.timeSinceLevelLoad;
	}

	public bool Toggle()
	{
		if (Time.timeSinceLevelLoad - startTime >= timeDuration)
		{
			startTime = Time.timeSinceLevelLoad;
			return true;
		}
		return false;
	}
}
