/*
 * Switches the main camera between SmoothFollow and an inside view. While following is off, Update
 * pins MC to Inside's position every frame.
 */
using UnityEngine;

public class SmoothFollowOnOff: MonoBehaviour
{
	public GameObject MC;
	public GameObject Inside;
	public GameObject boat1;
	public GameObject GP;
	public GameObject InsideCam;
	private bool isenable;

	public void Start()
	{
		isenable = false;
	}

	public void EnableSmoothFollow()
	{
		print("Enable Follow");
		MC.GetComponent<SmoothFollow>().enabled = true;
		isenable = false;
		InsideCam.SetActive(false);
	}

	public void DisableSmoothFollow()
	{
		print("Disable Follow");
		MC.GetComponent<SmoothFollow>().enabled = false;
		isenable = true;
		InsideCam.SetActive(true);
	}

	public void Update()
	{
		// Set only by DisableSmoothFollow.
		if (isenable == true)
		{
			MC.transform.position = Inside.transform.position;
		}
	}
}
