/*
 * Drives a four-wheeled rigidbody from player input each frame. It feeds steer angle, brake torque
 * and motor torque into four WheelColliders, then turns the wheel meshes to match the colliders'
 * steer angle and rpm.
 */
using UnityEngine;

public class Car: MonoBehaviour
{
	public Transform[] wheelColliders;
	public Transform[] wheels;
	public float enginePower = 150.0f;
	public float power;
	public float brake;
	public float steer;
	public float maxSteer = 20.0f;

	public void Start()
	{
		rigidbody.centerOfMass = new Vector3(0, 2, 0);
	}

	public void Update()
	{
		rigidbody.centerOfMass = new Vector3(0, -1, 0);
		// Scaled by deltaTime: with full throttle, enginePower 150 and a 0.02 s frame, this is 150
		// × 0.02 × 115 = 345.
		power = Input.GetAxis("Vertical") * enginePower * Time.deltaTime * 115.0f;
		steer = Input.GetAxis("Horizontal") * maxSteer;
		brake = (!Input.GetKey("space")) ? 0 : rigidbody.mass * 0.1f;
		GetCollider(0).steerAngle = steer;
		GetCollider(1).steerAngle = steer;
		// Braking cuts motor torque on colliders 2 and 3, and releasing space clears every brake
		// torque.
		if (brake > 0)
		{
			GetCollider(0).brakeTorque = brake;
			GetCollider(1).brakeTorque = brake;
			GetCollider(2).brakeTorque = brake;
			GetCollider(3).brakeTorque = brake;
			GetCollider(2).motorTorque = 0;
			GetCollider(3).motorTorque = 0;
		}
		else
		{
			GetCollider(0).brakeTorque = 0;
			GetCollider(1).brakeTorque = 0;
			GetCollider(2).brakeTorque = 0;
			GetCollider(3).brakeTorque = 0;
			GetCollider(2).motorTorque = power;
			GetCollider(3).motorTorque = power;
		}

		wheels[0].transform.localEulerAngles = new Vector3(0, GetCollider(0).steerAngle, 0);
		wheels[1].transform.localEulerAngles = new Vector3(0, GetCollider(1).steerAngle, 0);	
		// rpm × 6 is degrees per second (360 / 60), so times deltaTime gives this frame's spin.
		wheels[0].transform.Rotate((GetCollider(0).rpm * 6) * Time.deltaTime, 0, 0);
		wheels[1].transform.Rotate((GetCollider(1).rpm * 6) * Time.deltaTime, 0, 0);
		wheels[2].transform.Rotate((GetCollider(2).rpm * 6) * Time.deltaTime, 0, 0);
		wheels[3].transform.Rotate((GetCollider(3).rpm * 6) * Time.deltaTime, 0, 0);
	}

	public WheelCollider GetCollider(int n)
    {		
		// Looks the component up on each call, so both arrays need at least four entries.
		return wheelColliders[n].gameObject.GetComponent<WheelCollider>();
	}
}
