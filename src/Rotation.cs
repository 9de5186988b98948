using UnityEngine;

/// <summary>
/// The car's on-screen steering wheel. Dragging it turns it, up to maxAngle either way, and sets
/// the car's steer through CarController.divider; let go, it turns back to centre. Without
/// texture_steering it is hidden and does not steer.
/// </summary>
public class Rotation : MonoBehaviour {

	public Texture2D texture_steering;
	public float maxAngle = 270;
	public float returnSpeed = 540;
	public float angle;

	private CarController car;
	private bool isDragging;
	private float lastPointerAngle;
	private int fingerId;

	void Start () {
		car = GetComponent<CarController>();
	}

	private Rect wheelRect()
	{
		return new Rect(Utils.getX(40), Utils.getY(400), Utils.getX(200), Utils.getY(200));
	}

	// GUI space has its origin at the top left, so a clockwise drag raises the angle.
	private Vector2 guiPoint(Vector2 screenPoint)
	{
		return new Vector2(screenPoint.x, Screen.height - screenPoint.y);
	}

	void Update () {
		if (texture_steering == null)
		{
			isDragging = false;
			angle = 0;
		}
		else
		{
			Rect rect = wheelRect();
			bool isHeld = Input.GetMouseButton(0);
			bool isPressed = Input.GetMouseButtonDown(0);
			Vector2 pointer = guiPoint(Input.mousePosition);
			if (Input.touchCount > 0)
			{
				// The wheel follows the finger whose touch began on it, whatever the other fingers do.
				isHeld = isPressed = false;
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					bool takes = !isDragging && touch.phase == TouchPhase.Began && rect.Contains(guiPoint(touch.position));
					if (takes || (isDragging && touch.fingerId == fingerId))
					{
						fingerId = touch.fingerId;
						isHeld = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
						isPressed = takes;
						pointer = guiPoint(touch.position);
						break;
					}
				}
			}
			float pointerAngle = Mathf.Atan2(pointer.y - (rect.y + rect.height / 2), pointer.x - (rect.x + rect.width / 2)) * Mathf.Rad2Deg;

			if (!isHeld)
			{
				isDragging = false;
			}
			else if (isPressed && rect.Contains(pointer))
			{
				isDragging = true;
				lastPointerAngle = pointerAngle;
			}

			if (isDragging)
			{
				angle = Mathf.Clamp(angle + Mathf.DeltaAngle(lastPointerAngle, pointerAngle), -maxAngle, maxAngle);
				lastPointerAngle = pointerAngle;
			}
			else
			{
				angle = Mathf.MoveTowards(angle, 0, returnSpeed * Time.deltaTime);
			}
		}
		car.steer = angle / car.divider;
	}

	void OnGUI()
	{
		if (texture_steering != null)
		{
			GUI.DrawTexture(wheelRect(), texture_steering);
		}
	}
}
