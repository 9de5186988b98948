/*
 * Cycles six lights in turn, forever. Each light is switched on, raised to intensity 8 after
 * timeVar seconds, then reset to 1 after another timeVar and switched off before the next light
 * starts. Start launches the coroutine once, and Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class DiscoLightScript : MonoBehaviour 
{
	public GameObject Light1;
	public GameObject Light2;
	public GameObject Light3;
	public GameObject Light4;
	public GameObject Light5;
	public GameObject Light6;
	/// <summary>
	/// Seconds per step. Each light spends two steps on, so with 0.05 a full pass over six lights
	/// takes 12 steps, about 0.6 seconds, apart from rounding to frames.
	/// </summary>
	public float timeVar = 0.05f;
	
	
	void Start ()
	{
		StartCoroutine(StrobeLights());
	}
	
	IEnumerator StrobeLights()
	{
		// The loop never ends on its own. It stops when this object is deactivated or destroyed.
		while (true)
		{
			Light1.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			// The intensity is set on the Light component of the same object, so each LightN
			// object needs a Light component or this line throws.
			Light1.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			// Resetting to 1 before deactivating means the light comes back dim on its next turn
			// and reaches 8 only one step later.
			Light1.GetComponent<Light>().intensity = 1.0f;
			Light1.SetActive(false);
			
			Light2.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			Light2.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			Light2.GetComponent<Light>().intensity = 1.0f;
			Light2.SetActive(false);
			
			Light3.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			Light3.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			Light3.GetComponent<Light>().intensity = 1.0f;
			Light3.SetActive(false);
			
			Light4.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			Light4.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			Light4.GetComponent<Light>().intensity = 1.0f;
			Light4.SetActive(false);
			
			Light5.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			Light5.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			Light5.GetComponent<Light>().intensity = 1.0f;
			Light5.SetActive(false);
			
			Light6.SetActive(true);
			yield return new WaitForSeconds(timeVar);
			Light6.GetComponent<Light>().intensity = 8.0f;
			yield return new WaitForSeconds(timeVar);
			Light6.GetComponent<Light>().intensity = 1.0f;
			Light6.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
