/*
 * Sprite button that shows the pressed sprite when a mouse press lands inside its screen rectangle
 * and restores the normal sprite on release. It raises TouchDown_Click_Event only if the release
 * is also inside that rectangle. Input is ignored while MainMenuSceneScript.disableButtons is
 * true.
 */
using UnityEngine;

public class Button : MonoBehaviour{	

    public Sprite texture1;
    public Sprite texture2;
    SpriteRenderer render;
    public event System.Action TouchDown_Click_Event;
	
	void Start(){

		Screen.orientation = ScreenOrientation.Landscape;
          render = gameObject.GetComponent<SpriteRenderer>();
        
	}
	
	void Update () {
		
		if (MainMenuSceneScript.disableButtons == false)
        {

            // Y is flipped to a top-left origin so the point matches the rectangle built by
            // createRect.
            Vector2 vInput = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        
            if (Input.GetMouseButtonDown(0))
            {
                if (createRect().Contains(vInput))
                {
                    render.sprite = texture2;

                }

            }
            else if (Input.GetMouseButtonUp(0))
            {

                // The normal sprite comes back on any release, even outside, so the button never
                // stays pressed.
                render.sprite = texture1;

                if (createRect().Contains(vInput))
                {

                    if (TouchDown_Click_Event != null)
                    {

                        TouchDown_Click_Event();

                    }

                }


            }
        
	}

    }

    /// <summary>
    /// The rectangle is centred on the object's screen position and sized from the current sprite's
    /// pixel size, scaled through Utils.getX and Utils.getY.
    /// </summary>
    protected Rect createRect(){

        return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y  - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
       
    }
}
