/*
 * Each ReduceHealth call plays a sound and grows the health bar's x scale by 0.05, so a larger bar
 * means more damage. Once it reaches 1, the bar is clamped and the object named "Bus" is frozen,
 * replaced by an explosion prefab and hidden, and the game-over dialog appears 4 s later.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealthScript : MonoBehaviour {

	public Transform healthBar;
	public GameObject gameOverDialog;

	float scaleReduceVal;
	// Use this for initialization
	void Start () {
		scaleReduceVal = 0.05f;
	}
	
	public void ReduceHealth(){
		audio.Play();
		Vector2 healthBarScaleVal = healthBar.localScale;
		// Starting from 0, it takes about 20 hits to reach 1.
		healthBarScaleVal.x += scaleReduceVal;
		healthBar.localScale = healthBarScaleVal;
		
		if(healthBar.localScale.x >= 1){
			healthBarScaleVal.x = 1f;
			healthBar.localScale = healthBarScaleVal;
			
			GameObject player = GameObject.Find("Bus");
			player.GetComponent<Rigidbody> ().isKinematic = true;
			GameObject explosion = Instantiate(Resources.Load("Prefab/explosion", typeof(GameObject))) as GameObject;
			explosion.transform.position = player.transform.position;
			// The coroutine runs on this component, so it still finishes after the bus is
			// deactivated.
			StartCoroutine(ShowGameOverDialog(4f));

			player.SetActive(false);
		}
	}
	
	IEnumerator ShowGameOverDialog(float delay){
		yield return new WaitForSeconds(delay);
		gameOverDialog.SetActive(true);
	}
}
