using UnityEngine;

/// <summary>
/// The construction level's hub, on the object named and tagged "GamePlay". It starts the pause
/// button, the pause dialog, the level's timer and the first car, hands control from car to car,
/// switches the camera view and ends the level as completed or failed.
/// </summary>
public class GamePlayScript : MonoBehaviour {

	public static bool isGamePaused;
	public static bool GamePaused;
	public static bool isGameOver;
	public static int life;

	public bool isDocked;
	public bool isDockedInside;
	public bool CameraClick;
	public int AnimationMode;
	public GameObject selectedCar;

	public float levelTime = 300;
	public GameObject levelCompleteDialog;
	public GameObject levelFailedDialog;
	public SmoothFollowOnOff cameraView;

	private GameGUI gameGUI;
	private GamePauseDialog pauseDialog;
	private GameTimer gameTimer;
	private bool isLevelEnded;
	private int totalLevels = 20;

	void Start () {
		// Static, so a restarted level must clear what the last one left.
		isGamePaused = false;
		GamePaused = false;
		isGameOver = false;
		life = 1;

		gameGUI = new GameGUI();
		gameGUI.MainMenu_Button_Pause_OnClick += PauseButtonClickListener;
		pauseDialog = new GamePauseDialog();
		pauseDialog.Button_Resume_OnClick += ResumeButtonClickListener;
		pauseDialog.Button_Restart_OnClick += RestartButtonClickListener;
		pauseDialog.Button_MainMenu_OnClick += MainMenuButtonClickListener;

		gameTimer = gameObject.AddComponent<GameTimer>();
		gameTimer.SetTimeDuration(levelTime);
		gameTimer.StartTime();

		GameObject cameraButton = GameObject.Find("CameraButton");
		if (cameraButton)
		{
			cameraButton.GetComponent<DialogButton>().TouchDown_Click_Event += CameraButtonClickListener;
		}

		if (selectedCar == null)
		{
			selectedCar = GameObject.Find("boat1");
		}
		PlayerPrefs.SetString("selected_car", selectedCar.name);
		selectedCar.GetComponent<CarController>().isGameStarted(true);
	}

	void OnGUI () {
		gameGUI.OnGUI();
		pauseDialog.OnGUI();
	}

	public void PauseButtonClickListener()
	{
		isGamePaused = true;
		GamePaused = true;
		gameTimer.Pause();
		SendToCars("Pause", true);
		Time.timeScale = 0;
		pauseDialog.Show();
	}

	public void ResumeButtonClickListener()
	{
		pauseDialog.Hide();
		Time.timeScale = 1;
		SendToCars("Pause", false);
		gameTimer.Resume();
		isGamePaused = false;
		GamePaused = false;
	}

	public void RestartButtonClickListener()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void MainMenuButtonClickListener()
	{
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}

	private void SendToCars(string message, bool value)
	{
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = GameObject.Find("boat" + i);
			if (car)
			{
				car.SendMessage(message, value);
			}
		}
	}

	/// <summary>
	/// 1 when the mission is done, 0 when the car rolled over, 2 when time ran out. Only the first
	/// call ends the level. A completed level stores its stars and unlocks the next one; "level"
	/// holds the picture index plus 4, so level N has "level" N + 3.
	/// </summary>
	public void SetGameOverWithCrash(int status)
	{
		if (isLevelEnded)
		{
			return;
		}
		isLevelEnded = true;
		isGameOver = true;
		SendToCars("SetGameOverWithCrash", true);

		if (status == 1)
		{
			StarClass.timeOfMissionCompleted = gameTimer.GetElapsedTime();
			StarClass.starMethod();
			int level = PlayerPrefs.GetInt("level") - 3;
			if (level >= PlayerPrefs.GetInt("levels", 1) && level < totalLevels)
			{
				PlayerPrefs.SetInt("levels", level + 1);
			}
			levelCompleteDialog.SetActive(true);
		}
		else
		{
			levelFailedDialog.SetActive(true);
		}
	}

	/// <summary>
	/// Hands control to the next vehicle still in play, taking boat1 to boat5 in turn; the camera
	/// follows it.
	/// </summary>
	public void CarChange()
	{
		GameObject previous = selectedCar;
		int number = int.Parse(previous.name.Substring(4));
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = GameObject.Find("boat" + ((number + i - 1) % 5 + 1));
			if (car)
			{
				selectedCar = car;
				break;
			}
		}
		previous.GetComponent<CarController>().enabled = false;
		previous.GetComponent<Rotation>().enabled = false;
		selectedCar.GetComponent<CarController>().enabled = true;
		selectedCar.GetComponent<Rotation>().enabled = true;
		PlayerPrefs.SetString("selected_car", selectedCar.name);
		Camera.main.GetComponent<SmoothFollow>().target = selectedCar.transform;
		ResetAll();
	}

	public void ResetAll()
	{
		CarController car = selectedCar.GetComponent<CarController>();
		car.changeCarValues();
		car.isGameStarted(true);
	}

	/// <summary>
	/// The camera button: switches between the inside and the outside view.
	/// </summary>
	public void CameraButtonClickListener(GameObject Sender = null)
	{
		CameraClick = !CameraClick;
		MyCameraButtonClicked();
	}

	/// <summary>
	/// Shows the view CameraClick asks for: inside when set, following from outside otherwise.
	/// </summary>
	public void MyCameraButtonClicked()
	{
		if (CameraClick)
		{
			cameraView.DisableSmoothFollow();
		}
		else
		{
			cameraView.EnableSmoothFollow();
		}
	}

	/// <summary>
	/// Back to the outside view before the next vehicle takes over.
	/// </summary>
	public void CameraChange()
	{
		CameraClick = false;
		MyCameraButtonClicked();
	}
}
