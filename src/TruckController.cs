/*
 * Carries one public wheel collider reference and no behaviour of its own.
 */
using UnityEngine;

public class TruckController : MonoBehaviour {

	public WheelCollider wheelFL;
}
