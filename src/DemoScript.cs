/*
 * Draws a "Click Here" text area, centred horizontally, in guiSkin's textArea style.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour
{
    public GUISkin guiSkin;

    private void OnGUI()
    {
        GUI.TextArea(new Rect(Screen.width/2 - 100, 50, 200, 30), "Click Here", guiSkin.textArea);
    }
}
