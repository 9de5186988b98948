/*
 * Keeps a camera behind a target at a fixed distance, easing its yaw and height toward the
 * target's. Callers switch the target between excavator and trailer. ResetTarget also toggles
 * parking markers, control panels and the trailer's physics for each stage.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow: MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameObject excavator;
	public GameObject truckParking;
	public GameObject excavatorParking;
	public GameObject trailerParking;
	public GameObject trailer;
	public Transform controls;

	public void LateUpdate()
	{
		if (!target) return;
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		// The factor is damping × deltaTime, so with rotationDamping 3 and a 0.02 s frame the yaw
		// closes 6% of the gap each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		transform.position = transform.position - (currentRotation * Vector3.forward) * distance;
		var newPosition = transform.position;
		newPosition.y = currentHeight;
		transform.position = newPosition;
		transform.LookAt(target);
	}

	/// <summary>
	/// Sent after the hand-over to the trailer (Car2); CameraSwitch1 follows the excavator again.
	/// </summary>
	public void CameraSwitch()
	{
		target = trailer.transform;
	}

	public void CameraSwitch1()
	{
		target = excavator.transform;
	}

	/// <summary>
	/// num 1 starts the excavator stage and num 2 the trailer stage, and other values do nothing.
	/// Children num - 1 and num of controls are hidden and shown, so 1 swaps children 0 and 1, and
	/// 2 swaps 1 and 2.
	/// </summary>
	public void ResetTarget(int num)
	{
		if (num == 1)
		{
			excavator.SetActive(true);
			target = excavator.transform;
			truckParking.SetActive(false);
			excavatorParking.SetActive(true);
			controls.gameObject.SetActive(true);
			controls.GetChild(num - 1).gameObject.SetActive(false);
			controls.GetChild(num).gameObject.SetActive(true);
		}
		else
		if (num == 2)
		{
			// GameObject.Find sees only active objects, so these names must be active here.
			GameObject.Find("Trailer Pointer").SetActive(false);
			GameObject.Find("EngineStartSound").GetComponent<AudioSource>().Play();
			excavator.SetActive(false);
			target = trailer.transform;
			excavatorParking.SetActive(false);
			trailerParking.SetActive(true);
			controls.gameObject.SetActive(true);
			GameObject.Find("Excavator Controls").SetActive(false);
			controls.GetChild(num - 1).gameObject.SetActive(false);
			controls.GetChild(num).gameObject.SetActive(true);
			trailer.rigidbody.isKinematic = false;
		}
	}
}
