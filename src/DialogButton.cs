using UnityEngine;

/// <summary>
/// Sprite button that reports itself: TouchDown_Click_Event on a press over it and
/// TouchUp_Click_Event on a release over it. The hit test is Button's.
/// </summary>
public class DialogButton : Button {

	public new event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;

	void Update () {

		if (MainMenuSceneScript.disableButtons == false)
		{
			Vector2 vInput = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

			if (Input.GetMouseButtonDown(0) && createRect().Contains(vInput))
			{
				if (TouchDown_Click_Event != null)
				{
					TouchDown_Click_Event(gameObject);
				}
			}
			else if (Input.GetMouseButtonUp(0) && createRect().Contains(vInput))
			{
				if (TouchUp_Click_Event != null)
				{
					TouchUp_Click_Event(gameObject);
				}
			}
		}
	}
}
