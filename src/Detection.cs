using UnityEngine;

/// <summary>
/// On each vehicle. Once its work is done (TruckDone), driving into the parking area completes the
/// level.
/// </summary>
public class Detection : MonoBehaviour {

	public bool TruckDone;

	void OnTriggerEnter(Collider other)
	{
		if (TruckDone && other.transform.name == "ParkingArea")
		{
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 1);
		}
	}
}
