/*
 * Pause menu drawn with immediate-mode GUI. Show and Hide toggle isShown, and OnGUI draws the
 * dialog image and the resume, restart and main-menu buttons only while it is set. A click on each
 * button raises its own event for the owner to handle.
 */
using UnityEngine;

public class GamePauseDialog
{
	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_resume;
	private Texture2D dialog;

	public bool isShown = false;

	public GamePauseDialog ()
	{
		dialog = Resources.Load("Dialogs/Dialog_Pause",typeof(Texture2D)) as Texture2D;
		button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart",typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu",typeof(GUISkin));
		button_resume = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume",typeof(GUISkin));
		// Centres the scaled dialog: with Screen.width 1000 and a scaled width of 400, x is 500 -
		// 200 = 300.
		rect = new Rect(Screen.width/2-(Utils.getX(dialog.width)/2),Screen.height/2-(Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}

	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;

	public void Show(){
		isShown = true;
	}
	public void Hide(){
		isShown = false;
	}

	Rect rect;
	public void OnGUI(){		
		if(isShown){
		GUI.DrawTexture(rect,dialog);
		
			// Each button sets GUI.skin first because GUI.Button takes its look from the current
			// skin. The buttons are 50 units tall at y 280, 330 and 380, so they stack without
			// gaps.
			GUI.skin = button_mainmenu;
			if(GUI.Button(new Rect(Utils.getX(540),Utils.getY(380),Utils.getX(150),Utils.getY(50)),string.Empty)){				 
				Button_MainMenu_OnClick();
			}
			GUI.skin = button_restart;
			if(GUI.Button(new Rect(Utils.getX(540),Utils.getY(330),Utils.getX(150),Utils.getY(50)),string.Empty)){				 
				Button_Restart_OnClick();
			}
			GUI.skin = button_resume;
			if(GUI.Button(new Rect(Utils.getX(540),Utils.getY(280),Utils.getX(150),Utils.getY(50)),string.Empty)){				
				Button_Resume_OnClick();
			}
		}
	}
}
