/*
 * Draws the in-game pause button on each GUI pass and raises MainMenu_Button_Pause_OnClick when it
 * is clicked. The button is greyed out and cannot be clicked while the game is paused or over.
 * Positions go through Utils.getX/getY, and the draw helpers that take offsets shrink or grow the
 * drawn size by a percentage of the source image.
 */
using UnityEngine;

public class GameGUI
{

	public GUISkin skin_gameplay_button_pause;
	public Texture2D texture_gameplay_field_coin;
	public Texture2D texture_gameplay_field_cash;

	public GameGUI ()
	{
		skin_gameplay_button_pause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Pause",typeof(GUISkin));
	}


	public delegate void OnClickEvent();
	public event OnClickEvent MainMenu_Button_Pause_OnClick;

	public void OnGUI(){	
	
		if(GamePlayScript.isGamePaused || GamePlayScript.isGameOver){
			GUI.enabled = false;			
		}else{
			GUI.enabled = true;
		}
		if(DrawButton(Utils.getX(885),Utils.getY(60),skin_gameplay_button_pause,-10,-10)){						
			MainMenu_Button_Pause_OnClick();
		}
		// Re-enabled so that GUI code drawn later in the same frame is not left disabled.
		GUI.enabled = true;
	}	

	private bool DrawButton(float x, float y, GUISkin skin_){
		GUI.skin = skin_;		
		return GUI.Button(new Rect(x, y ,skin_.button.normal.background.width , skin_.button.normal.background.height),string.Empty);
		
	}

	private void DrawBackground(float x, float y, Texture2D texture_){
		GUI.DrawTexture(new Rect(x, y ,texture_.width , texture_.height),texture_);
	}

	private bool DrawButton(float x, float y, GUISkin skin_, float offsetX, float offsetY){
		
		// Offsets are percentages of the skin's background size: a 200-wide background with
		// offsetX -10 gives -20, so the button is Utils.getX(180) wide.
		offsetX = skin_.button.normal.background.width*(offsetX/100);
		offsetY = skin_.button.normal.background.height*(offsetY/100);
		
		GUI.skin = skin_;
		
		return GUI.Button(new Rect(x, y ,Utils.getX(skin_.button.normal.background.width+offsetX) , Utils.getY(skin_.button.normal.background.height+offsetY)),string.Empty);		
	}

	private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){

		offsetX = texture_.width*(offsetX/100);
		offsetY = texture_.height*(offsetY/100);

		GUI.DrawTexture(new Rect(x, y ,Utils.getX(texture_.width+offsetX), Utils.getY(texture_.height+offsetY)),texture_);
	}

	public int timer_offsetX = 0;

}
