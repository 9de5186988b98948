/*
 * Countdown bar for a round. StartTime begins timing, Pause and Resume record paused spans so they
 * are left out of elapsed time, and each OnGUI pass shrinks the bar and checks Toggle. Once
 * timeDelay seconds have passed, the game is flagged over and the object tagged GamePlay receives
 * SetGameOverWithCrash with 2. While timeDelay is still 0, Toggle fires on the first started pass,
 * so SetTimeDuration supplies both the delay and the shrink rate.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	
	
	bool isStarted = false;
	public bool isPaused = false;
	/// <summary>
	/// start is the level time at which the round began. Elapsed time is computed as
	/// Time.timeSinceLevelLoad - start - paused_seconds.
	/// </summary>
	double start = -1;
	double startTime = -1;
	double seconds = -1;
	double start_paused_seconds = -1, paused_seconds = -1;
	
	float timeDelay = 0;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;

	float offsetx =0;
	Rect timebar_rect;
	public GameTimer(){
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));		
		texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));		
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
		timebar_rect = new Rect(Utils.getX(410),Utils.getY(547),Utils.getX(texture_gameplay_timebar.width),Utils.getY(texture_gameplay_timebar.height));
	}

	public void ResetTime(){
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}	 

	void OnGUI(){

		GUI.depth = 2;
		DrawBackground(400, 540, texture_gameplay_timerbar_back, -5,-5);
		DrawTimeBarBackground(600,20,texture_gameplay_timebar,  -5,-5);
		DrawBackground(350,510, texture_gameplay_timebar_clock, -10,-10);			
		// Toggle returns true once every timeDelay seconds while started. isGameOver is set before
		// the message, so the crash is sent only once.
		if(Toggle() && !GamePlayScript.isGameOver){			
			GamePlayScript.isGameOver = true;
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);						
		}
	}
	
	private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		
		offsetY = texture_.height*(offsetY/100);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y) , Utils.getX(texture_.width), Utils.getY(texture_.height+offsetY)),texture_);
	}
	
	private void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		offsetX = Utils.getX(texture_.width)*(offsetX/100);
		offsetY = Utils.getY(texture_.height)*(offsetY/100);
		
			if(!isPaused && !GamePlayScript.isGameOver && isStarted){
				// Width shrinks linearly with elapsed time. With a 240-wide texture and timeDelay
				// 10, offsetx is 240/12 = 20, so each second removes Utils.getX(20). While the
				// timer is paused, over or not started, the width stays as it was.
				timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - (Utils.getX(offsetx)*((float)(Time.timeSinceLevelLoad-start  - paused_seconds)));
			}
			GUI.DrawTexture(timebar_rect,texture_);
		
	}
	
	public void reset(){
		ResetTime();	
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;	
		start = Time.timeSinceLevelLoad;	
		startTime = 0;
	}
	
	public void StartTime(){
		reset();	
		startTime = 0;	
		start = Time.timeSinceLevelLoad;	
		isStarted = true;		
	}
	
	public void Pause(){			
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void Resume(){
		isPaused = false;
		// Adds the length of this pause to the running total, so elapsed time skips it.
		paused_seconds = paused_seconds + (Time.timeSinceLevelLoad-start_paused_seconds);
	}
	
	public void SetTimeDuration(float t){
		timeDelay = t;
		offsetx = texture_gameplay_timebar.width /(timeDelay*1.2f);
	}
	
	
	public void Increment(float t){
		// Moving start later gives back t seconds. If that puts start in the future, reset runs,
		// which also clears isStarted, so Toggle stops firing until StartTime is called.
		start = start + t;
		if(start > Time.timeSinceLevelLoad){
			reset();
		}
	}
	
	public void Decrement(float t){
		start = start - t;
		if(start < 0){
			reset();
		}
	}
		
	public int GetElapsedTime(){				
		if(!this.isPaused){
			seconds = Time.timeSinceLevelLoad-start - paused_seconds;
			return (int)seconds;
		}else{
			// While paused, this returns the value from the last unpaused computation, truncated
			// to whole seconds.
			return (int)seconds;
		}
		
	}

	public bool Toggle(){		
		if(!this.isPaused && isStarted){
			seconds = Time.timeSinceLevelLoad-start - paused_seconds;
			
			// startTime holds the elapsed time at the last firing. With timeDelay 10, it fires
			// once seconds reaches 10, then again 10 seconds after that point.
			if((seconds-startTime) >= timeDelay){
				startTime = seconds;		
				return true;
			}else{			
				return false;
			}
			
		}else{			
			return false;
		}
	}
	
}
