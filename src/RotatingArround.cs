/*
 * Orbits this object around target about the world up axis, driven by horizontal touch drags.
 * While a finger is down, each frame's drag turns the object directly and is added to
 * touchXDistance. After release, that total becomes a speed in degrees per second. The speed is
 * clamped to plus or minus MaxRotationSpeed and shrinks toward plus or minus MinRotationSpeed, so
 * the object keeps turning slowly in the last direction.
 */
using UnityEngine;

public class RotatingArround : MonoBehaviour {
	
	public  float RotationSpeed = 2;
	public float touchSpeed=2;
	public float touchXDistance;
	public GameObject target;
	public float MinRotationSpeed=2;
	public float CarDecrementSpeed=10;
	public float MaxRotationSpeed=500;
	
	public Vector2 touchDeltaPosition;
	public Vector2 touchDeltaPositionWindowPercentage;
	public Vector3 pos;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount>0)
		{
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began)
			{
				// A new gesture throws away the leftover momentum, so the speed after release
				// comes only from this drag.
				touchXDistance=0;
			}
			
			touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			
			
			// Dividing by 1024 here and multiplying by 1024 below cancel out, so the result is the
			// raw drag times touchSpeed. For example, a 10 pixel drag with touchSpeed 2 gives 20.
			touchDeltaPositionWindowPercentage.x= (touchDeltaPosition.x*100)/1024/100;
			touchDeltaPositionWindowPercentage.y= (touchDeltaPosition.y * 100)/768/100;
			
			touchDeltaPosition.x=1024 * touchDeltaPositionWindowPercentage.x * touchSpeed;
			touchDeltaPosition.y=768 * touchDeltaPositionWindowPercentage.y * touchSpeed;
			
			
			pos = transform.position;
			Debug.Log("touching "+touchDeltaPosition.x+MinRotationSpeed);
			touchXDistance += touchDeltaPosition.x;
			transform.RotateAround (target.transform.position,Vector3.up, (touchDeltaPosition.x*Time.deltaTime)*10);
		}
		else
		{
			bool flag=false;
			
			// Very small or zero totals, such as a plain tap, snap to MinRotationSpeed with their
			// sign. Zero counts as positive.
			if(touchXDistance<=MinRotationSpeed && touchXDistance >= 0.0f)
			{
				flag = true;
				touchXDistance=MinRotationSpeed;
				RotationSpeed = touchXDistance;
			}
			else if(touchXDistance>=-1.0f*MinRotationSpeed && touchXDistance<0.0f)
			{
				flag=true;
				touchXDistance=-1.0f*MinRotationSpeed;
				RotationSpeed = touchXDistance;
			}
			
			if(!flag)
			{
				Debug.Log("Touch X Distance "+touchXDistance);
				
				if(touchXDistance>MaxRotationSpeed)
				{
					touchXDistance = MaxRotationSpeed;
				}
				
				Debug.Log("Touch X Distance 2"+touchXDistance);
				if(touchXDistance<-1.0f*MaxRotationSpeed)
				{
					touchXDistance = -1.0f*MaxRotationSpeed;
				}
				
				
				Debug.Log("Touch X Distance 3"+touchXDistance);
				if(touchXDistance>MinRotationSpeed)
				{
					Debug.Log("Touch X Distance 3.5"+touchXDistance);
					// Each frame removes CarDecrementSpeed plus the frame time. With the defaults,
					// a total of 500 drops by about 10 per frame and reaches 2 after roughly 50
					// frames.
					touchXDistance = touchXDistance - (Time.deltaTime+CarDecrementSpeed);
					if(touchXDistance < MinRotationSpeed)
					{
						touchXDistance = MinRotationSpeed;
					}
					RotationSpeed = touchXDistance;		
				}
				else if(touchXDistance < -1.0f*MinRotationSpeed)
				{
					Debug.Log("Touch X Distance 3.6"+touchXDistance);
					touchXDistance = touchXDistance + (Time.deltaTime+CarDecrementSpeed);
					if(touchXDistance > -1.0f*MinRotationSpeed)
					{
						touchXDistance = -1.0f*MinRotationSpeed;
					}
					RotationSpeed=touchXDistance;
				}
				
				Debug.Log("Touch X Distance 4"+touchXDistance);
			}
			transform.RotateAround (target.transform.position,Vector3.up,  RotationSpeed* Time.deltaTime);
		}
	}
}
