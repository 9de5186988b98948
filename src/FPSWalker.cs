/*
 * Moves a CharacterController in first-person style. Input sets velocity only while grounded,
 * gravity lowers it every fixed step, and Move's collision flags decide grounding for the next
 * step.
 */
using UnityEngine;

public class FPSWalker: MonoBehaviour
{
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;

	public void FixedUpdate()
	{
		if (grounded)
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if (Input.GetButton("Jump")) moveDirection.y = jumpSpeed;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		var controller = GetComponent<CharacterController>();
		var flags = controller.Move(moveDirection * Time.deltaTime);
		grounded = (flags & CollisionFlags.CollidedBelow) != 0;
	}

	public void Awake()
	{
		var controller = GetComponent<CharacterController>();
		// Adds a CharacterController when absent so FixedUpdate's lookup finds one.
		if (!controller)
		{
			gameObject.AddComponent("CharacterController");
		}
	}
}
