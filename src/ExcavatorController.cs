/*
 * Drives an excavator's swing and dig cycle from UI buttons. Held left or right buttons set flags
 * that Update turns into continuous yaw of base1, while the up and down buttons run three chained
 * iTween rotations on arm, foreArm and hand. isAnimationPlaying blocks new presses until the
 * hand's oncomplete callback fires. Raising the arm while isCollidingWithTrailer shows the dumped
 * sand and, through a coroutine, swaps the carried sand for particles. EnableControls switches on
 * cam1, the excavator UI and the sand target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExcavatorController : MonoBehaviour {
	public Transform base1;
	public GameObject arm;
	public GameObject foreArm;
	public GameObject hand;
	public float speed = 10; 
	bool isLeftButtonDown;
	bool isRightButtonDown;
	public UnityEngine.UI.Button upButton;
	public UnityEngine.UI.Button downButton;
	public GameObject cam;
	public GameObject cam1;
	public GameObject sand;
	public GameObject sandParticles;
	public GameObject controls;
	public GameObject excavatorControls;
	public bool isCollidingWithTrailer;
	/// <summary>
	/// Set when an up or down sequence starts and cleared in ExcavatorAnimationComplete or
	/// ActiveDropButton.
	/// </summary>
	bool isAnimationPlaying;
	/// <summary>
	/// While true, DownButton returns early and ExcavatorAnimationComplete leaves
	/// isAnimationPlaying set, so neither button acts until ActiveDropButton clears both flags.
	/// </summary>
	bool isSandpicked;
	public AudioSource beepSound;
	public GameObject sandInHand;
	public GameObject sandToPick;
	public GameObject sandPointer;


	// Use this for initialization
	void Start () {
		
	}

	public void EnableControls() {
		cam1.SetActive (true);
		controls.SetActive (false);
		excavatorControls.SetActive (true);

		sandToPick.SetActive (true);
		sandPointer.SetActive (true);
	}

	public void LeftButtonDown() {
		beepSound.Play ();
		isLeftButtonDown = true;
	}

	public void LeftButtonUp() {
		beepSound.Stop ();
		isLeftButtonDown = false;
	}

	public void RightButtonDown() {
		beepSound.Play ();
		isRightButtonDown = true;
	}

	public void RightButtonUp() {
		beepSound.Stop ();
		isRightButtonDown = false;
	}
	
	public void UpButton() {
		if (isAnimationPlaying) {
			return;
		}
		if(isCollidingWithTrailer) {
			sand.SetActive(true);
			StartCoroutine(ShowSandParticles(3f));
		}
		isAnimationPlaying = true;
		rigidbody.isKinematic = true;
		float animationSpd = 1f;
		// With animationSpd at 1, the arm moves from 0 to 1 s, the foreArm from 1.1 s and the hand
		// from 2.2 s, so the joints move one after another. Only the hand reports completion, with
		// 1.
		iTween.RotateTo (arm, iTween.Hash ("x", 329, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		iTween.RotateTo (foreArm, iTween.Hash ("delay", animationSpd + 0.1f, "x", 346, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		iTween.RotateTo (hand, iTween.Hash ("delay", (animationSpd + 0.1f) * 2, "x", 290, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true, "oncomplete", "ExcavatorAnimationComplete", "oncompleteparams", 1, "oncompletetarget", gameObject));

		upButton.image.sprite = Resources.Load("upg", typeof(Sprite)) as Sprite;
	}

	public void DownButton() {
		if (isAnimationPlaying || isSandpicked) {
			return;
		}
		isAnimationPlaying = true;
		float animationSpd = 1f;
		iTween.RotateTo (arm, iTween.Hash ("x", 358, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		iTween.RotateTo (foreArm, iTween.Hash ("delay", animationSpd + 0.1f, "x", 352f, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));
		// Here the hand starts at 2.1 s and reports completion with 2.
		iTween.RotateTo (hand, iTween.Hash ("delay", (animationSpd * 2) + 0.1f, "x", 40f, "time", animationSpd, "easetype", iTween.EaseType.easeOutQuad, "islocal", true, "oncomplete", "ExcavatorAnimationComplete", "oncompleteparams", 2, "oncompletetarget", gameObject));

		downButton.image.sprite = Resources.Load("downg", typeof(Sprite)) as Sprite;

		sandInHand.SetActive (true);

	}

	/// <summary>
	/// Removing every down-button listener keeps further taps from running DownButton. The view
	/// then moves from cam1 to cam after 2 s.
	/// </summary>
	void SandPickedUp() {
		upButton.image.sprite = Resources.Load("upg", typeof(Sprite)) as Sprite;
		downButton.image.sprite = Resources.Load("downg", typeof(Sprite)) as Sprite;
		downButton.onClick.RemoveAllListeners ();
		isSandpicked = true;
		sandInHand.SetActive(true);
		StartCoroutine(ActivateSecondCamera(2f));
	}

	IEnumerator ActivateSecondCamera(float delay) {
		yield return new WaitForSeconds(delay);
		cam1.SetActive(false);
		cam.SetActive (true);
	}

	void ExcavatorAnimationComplete(int num) {
		if (isSandpicked) {
			return;
		}
		// 1 means a raise just finished, so the down button's sprite is restored; any other value
		// restores the up button's.
		if(num == 1) {
		downButton.image.sprite = Resources.Load("down", typeof(Sprite)) as Sprite;
		}
		else {
			upButton.image.sprite = Resources.Load("up", typeof(Sprite)) as Sprite;
		}
		isAnimationPlaying = false;
	}

	void ActiveDropButton() {
		isSandpicked = false;
		upButton.image.sprite = Resources.Load("up", typeof(Sprite)) as Sprite;
		
		isAnimationPlaying = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isLeftButtonDown) {
			// speed is degrees per second scaled by frame time; at speed 10 and 60 fps this is
			// about 0.17 degrees a frame.
			base1.Rotate(Vector3.down * speed * Time.deltaTime);	
		}
		if (isRightButtonDown) {
			base1.Rotate(Vector3.up * speed * Time.deltaTime);
		}
	}

	IEnumerator ShowSandParticles(float delay) {
		// Called from UpButton with 3 s, so the carried sand vanishes and particles appear after 3
		// s. Two seconds later the main camera is sent ResetTarget and this object's audio stops.
		yield return new WaitForSeconds(delay);
		sandInHand.SetActive (false);
		
		sandParticles.SetActive (true);

		yield return new WaitForSeconds(2f);
		Camera.main.SendMessage ("ResetTarget", 2);
		audio.Stop ();
	}

}
