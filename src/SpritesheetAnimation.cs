/*
 * Draws a life box texture with the legacy GUI, scaled from an 800 by 480 layout to the current
 * screen. Animate spawns a timer object set to 0.2 seconds. On each Update where its Toggle
 * returns true, the texture swaps between the two loaded images. When the round count passes the
 * requested total, the texture returns to the first image and the timer object is destroyed. Once
 * destroyed, time compares equal to null, which stops the swapping.
 */
using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour {

	private Texture2D texture1;
	private Texture2D texture2;
	private Texture2D mainTexture;
	private Timer time;
	private GameObject timeGameObject;
	
	private int index;
	private int totalAnimationRounds;
	private int currentAnimationRound;
	private bool isActive = true;
	private bool start; 
	
	void Start () {
		
		texture1 = (Texture2D)Resources.Load("GamePlay/life box", typeof(Texture2D)) ;
		texture2 = (Texture2D)Resources.Load("GamePlay/life box2", typeof(Texture2D)) ;
		mainTexture = texture1;
		start = false;
		
	}
	
	public void SetActive(bool isActive_)
	{
		isActive = isActive_;
	}
	
	public bool IsActive()
	{
		return isActive;	
	}
	
	public void Animate(int animation_round, GameObject prefab_timer)
	{
		totalAnimationRounds = animation_round;
		timeGameObject = (GameObject) Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		time = (Timer )timeGameObject.GetComponent("Timer");
		time.SetTimeDuration(0.2f);
		index = 0;
		currentAnimationRound = 0;
		start = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(time!= null && isActive && time.Toggle())
		{
			// A round is counted on each switch to texture2. With Animate(2), the image blinks
			// twice, and the third switch ends the animation.
			if(index==0){
				index = 1;
				mainTexture = texture2;
				currentAnimationRound++;
			}
			else{ 
				index = 0;
				mainTexture = texture1;
			}
			if(currentAnimationRound > totalAnimationRounds)
			{
				start = false;
				mainTexture = texture1;
				Destroy(timeGameObject);
			}
			
		}
		
	}
	
	void OnGUI()
	{
		if(isActive){
			GUI.depth = 2;
			GUI.DrawTexture(new Rect(getX(580), getY(55), getX(101), getY(37)) , mainTexture);
		}
	}
	
	/// <summary>
	/// Maps an x value from an 800 wide layout to the screen. For example, 580 on a 1600 pixel wide
	/// screen gives 1160.
	/// </summary>
	private float getX(float valX)
	{
		float result = (valX/800)*100;
		return  (result/100)*Screen.width;
	}
	
	private float getY(float valY)
	{
		float result = (valY/480)*100;
		return  (result/100)*Screen.height;
	}
}
