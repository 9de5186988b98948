/*
 * Loading screen: it converts the bar's centre and size from a 960×640 layout to the current
 * screen and starts an async load of GameConstants.sceneToLoad. Each OnGUI draws the empty bar,
 * then the full bar clipped to the load progress, then a percentage label. Unity switches scenes
 * on its own when the load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {
	int blockNum;
	
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	public float x;
	public float y;
	public float width;
	public float height;
	
	AsyncOperation async;
	// Use this for initialization
	void Start () {
		
		// x and y mark the bar's centre, since every rectangle below subtracts half the width and
		// height.
		x = Utils.getX(x);
		y = Utils.getY(y);
		width = Utils.getX(width);
		height = Utils.getY(height);
		
		SyncLoadLevel (GameConstants.sceneToLoad);
	}
	
	float val = 0.1f;
	void OnGUI(){
		if (async != null) {
			GUI.DrawTexture(new Rect(x-width/2, y-height/2, width, height),emptyProgressBar);
			// The group clips the full texture, so at progress 0.5 with width 400 only its left
			// 200 pixels show.
			GUI.BeginGroup(new Rect(x-width/2, y-height/2, width*(async.progress), height));
			GUI.DrawTexture(new Rect(0, 0, width, height),fullProgressBar);
			GUI.EndGroup(); 	
			
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.skin.label.fontSize = Mathf.RoundToInt(Utils.getY(20));
			// N0 rounds to a whole number, so a progress of 0.456 is shown as "46%".
			GUI.Label(new Rect(x-width/2, y-height/2, width, height), string.Format ("{0:N0}%", (async.progress * 100)));
		}
	}
	
	public void SyncLoadLevel(string levelName) { 
		async = Application.LoadLevelAsync( levelName ); 
		Load();
	}

	IEnumerator Load(){
		yield return async;
	}
	
	IEnumerator replaceScene(){

		// Waits 1.5 s of scaled time, then loads MainMenu directly.
		yield return new WaitForSeconds(1.5f);
		print ("Replace Scene");
		Application.LoadLevel("MainMenu");
	}

	IEnumerator animateLoadingBlocks(){
		float time = 1f;
		Transform child = transform.GetChild(blockNum);
		Hashtable ht = new Hashtable();
		ht.Add("x", 1.4);
		ht.Add("y", 1.4);
		ht.Add("time", time);
		ht.Add("easetype", iTween.EaseType.easeOutElastic);
		iTween.ScaleTo(child.gameObject, ht);
		iTween.ScaleTo(child.gameObject, 
		               iTween.Hash("x", 1f, "y", 1f, "time", time, "delay", time/2, "easetype", iTween.EaseType.easeOutElastic));
				
		// blockNum cycles 0, 1, 2, 0 through the first three children, and the coroutine restarts
		// itself every half of time.
		if(blockNum==2){
			blockNum = 0;
		}else{
			blockNum++;
		}
		
		iTween.ScaleTo(child.gameObject, 
		               iTween.Hash("x", 1f, "y", 1f, "time", time, "delay", time/2, "easetype", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(time/2);
		StartCoroutine("animateLoadingBlocks");
	}
}
