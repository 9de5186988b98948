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

	void Start () {
		car = GetComponent<CarController>();
	}

	private Rect wheelRect()
	{
		return new Rect(Utils.getX(40), Utils.getY(400), Utils.getX(200), Utils.getY(200));
	}

	void Update () {
		if (texture_steering == null)
		{
			isDragging = false;
			angle = 0;
		}
		else
		{
			bool isTouching = Input.touchCount > 0;
			bool isHeld = isTouching || Input.GetMouseButton(0);
			bool isPressed = isTouching ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
			Vector2 pointer = isTouching ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
			// GUI space has its origin at the top left, so a clockwise drag raises the angle.
			pointer.y = Screen.height - pointer.y;
			Rect rect = wheelRect();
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
