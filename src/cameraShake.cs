/*
 * Jitters the object's local x and y by up to shakeAmount each frame for shakeDuration after
 * Shake, then restores its position.
 */
using UnityEngine;

/// <summary>
/// Shakes the camera around where it stands, then puts it back.
/// </summary>
public class cameraShake : MonoBehaviour {

	public float shakeDuration = 0.5f;
	public float shakeAmount = 0.1f;

	private Vector3 originalPos;
	private float shakeTimeLeft;

	public void Shake()
	{
		// Captured only when no shake is running, so a Shake during a shake keeps the true rest
		// position, not a jittered one.
		if (shakeTimeLeft <= 0)
		{
			originalPos = transform.localPosition;
		}
		shakeTimeLeft = shakeDuration;
	}

	void Update () {
		if (shakeTimeLeft > 0)
		{
			shakeTimeLeft -= Time.deltaTime;
			if (shakeTimeLeft > 0)
			{
				transform.localPosition = originalPos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			}
			else
			{
				transform.localPosition = originalPos;
			}
		}
	}
}
