using UnityEngine;

public class trailer : MonoBehaviour {

	// Set by CarController: true while braking, false on gas or release.
	public static bool Race;
}
