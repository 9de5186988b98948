/*
 * Turns the static timeOfMissionCompleted into a rating of one to three stars for the loaded
 * scene, Level1 through Level10, and stores it in numberOfStars. It also saves the rating under
 * the PlayerPrefs key LevelNStars, but only when it beats the saved value, so the best result is
 * kept. Each level has its own two limits, and both are inclusive.
 */
using UnityEngine;

public class StarClass : MonoBehaviour {
	
	/// <summary>
	/// Must hold the completion value before starMethod runs. Only plain integer comparisons
	/// against each level's limits are made with it.
	/// </summary>
	public static int timeOfMissionCompleted=0;
	public static int numberOfStars;
	
	public static void starMethod()
	{
		print("Jordan : "+Application.loadedLevelName+ " Time : "+timeOfMissionCompleted);
		// Scene names must match exactly. Any other scene leaves both numberOfStars and
		// PlayerPrefs as they were.
		if(Application.loadedLevelName == "Level1")
		{
			level1();
		}
		else if(Application.loadedLevelName == "Level2")
		{
			level2();
		}
		else if(Application.loadedLevelName == "Level3")
		{
			level3();
		}
		else if(Application.loadedLevelName == "Level4")
		{
			level4();
		}
		else if(Application.loadedLevelName == "Level5")
		{
			level5();
		}
		else if(Application.loadedLevelName == "Level6")
		{
			level6();
		}
		else if(Application.loadedLevelName == "Level7")
		{
			level7();
		}
		else if(Application.loadedLevelName == "Level8")
		{
			level8();
		}
		else if(Application.loadedLevelName == "Level9")
		{
			level9();
		}	
		else if(Application.loadedLevelName == "Level10")
		{
			level10();
		}		
	}
	
	/// <summary>
	/// Level1: 104 or less earns 3 stars, 105 to 110 earns 2, and anything higher earns 1. Negative
	/// values also earn 3.
	/// </summary>
	private static void level1()
	{
		if(timeOfMissionCompleted <= 104)
		{
			// PlayerPrefs.GetInt returns 0 for a key that was never set, so the first completion
			// is always saved.
			int level1Stars = PlayerPrefs.GetInt("Level1Stars");
			if(level1Stars < 3)
			{
				PlayerPrefs.SetInt("Level1Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 110)
		{
			int level1Stars = PlayerPrefs.GetInt("Level1Stars");
			if(level1Stars < 2)
			{
				PlayerPrefs.SetInt("Level1Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level1Stars = PlayerPrefs.GetInt("Level1Stars");
			if(level1Stars < 1)
			{
				PlayerPrefs.SetInt("Level1Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level2: 135 or less earns 3 stars, 136 to 145 earns 2, and anything above 145 earns 1.
	/// </summary>
	private static void level2()
	{
		if(timeOfMissionCompleted <= 135)
		{
			int level2Stars = PlayerPrefs.GetInt("Level2Stars");
			if(level2Stars < 3)
			{
				PlayerPrefs.SetInt("Level2Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 145)
		{
			int level2Stars = PlayerPrefs.GetInt("Level2Stars");
			if(level2Stars < 2)
			{
				PlayerPrefs.SetInt("Level2Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level2Stars = PlayerPrefs.GetInt("Level2Stars");
			if(level2Stars < 1)
			{
				PlayerPrefs.SetInt("Level2Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level3: 140 or less earns 3 stars, 141 to 150 earns 2, and anything above 150 earns 1.
	/// </summary>
	private static void level3()
	{
		if(timeOfMissionCompleted <= 140)
		{
			int level3Stars = PlayerPrefs.GetInt("Level3Stars");
			if(level3Stars < 3)
			{
				PlayerPrefs.SetInt("Level3Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 150)
		{
			int level3Stars = PlayerPrefs.GetInt("Level3Stars");
			if(level3Stars < 2)
			{
				PlayerPrefs.SetInt("Level3Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level3Stars = PlayerPrefs.GetInt("Level3Stars");
			if(level3Stars < 1)
			{
				PlayerPrefs.SetInt("Level3Stars", 1);
			}
			numberOfStars = 1;
		}
		
	}

	/// <summary>
	/// Level4: 110 or less earns 3 stars, 111 to 120 earns 2, and anything above 120 earns 1.
	/// </summary>
	private static void level4()
	{
		if(timeOfMissionCompleted <= 110)
		{
			int level4Stars = PlayerPrefs.GetInt("Level4Stars");
			if(level4Stars < 3)
			{
				PlayerPrefs.SetInt("Level4Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 120)
		{
			int level4Stars = PlayerPrefs.GetInt("Level4Stars");
			if(level4Stars < 2)
			{
				PlayerPrefs.SetInt("Level4Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level4Stars = PlayerPrefs.GetInt("Level4Stars");
			if(level4Stars < 1)
			{
				PlayerPrefs.SetInt("Level4Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level5 uses the same limits as Level3: 140 or less earns 3 stars, 141 to 150 earns 2, and
	/// anything above earns 1.
	/// </summary>
	private static void level5()
	{
		if(timeOfMissionCompleted <= 140)
		{
			int level5Stars = PlayerPrefs.GetInt("Level5Stars");
			if(level5Stars < 3)
			{
				PlayerPrefs.SetInt("Level5Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 150)
		{
			int level5Stars = PlayerPrefs.GetInt("Level5Stars");
			if(level5Stars < 2)
			{
				PlayerPrefs.SetInt("Level5Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level5Stars = PlayerPrefs.GetInt("Level5Stars");
			if(level5Stars < 1)
			{
				PlayerPrefs.SetInt("Level5Stars", 1);
			}
			numberOfStars = 1;
		}
	}

	/// <summary>
	/// Level6: 160 or less earns 3 stars, 161 to 180 earns 2, and anything above 180 earns 1.
	/// </summary>
	private static void level6()
	{
		if(timeOfMissionCompleted <= 160)
		{
			int level6Stars = PlayerPrefs.GetInt("Level6Stars");
			if(level6Stars < 3)
			{
				PlayerPrefs.SetInt("Level6Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 180)
		{
			int level6Stars = PlayerPrefs.GetInt("Level6Stars");
			if(level6Stars < 2)
			{
				PlayerPrefs.SetInt("Level6Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level6Stars = PlayerPrefs.GetInt("Level6Stars");
			if(level6Stars < 1)
			{
				PlayerPrefs.SetInt("Level6Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level7: 180 or less earns 3 stars, 181 to 210 earns 2, and anything above 210 earns 1.
	/// </summary>
	private static void level7()
	{
		if(timeOfMissionCompleted <= 180)
		{
			int level7Stars = PlayerPrefs.GetInt("Level7Stars");
			if(level7Stars < 3)
			{
				PlayerPrefs.SetInt("Level7Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 210)
		{
			int level7Stars = PlayerPrefs.GetInt("Level7Stars");
			if(level7Stars < 2)
			{
				PlayerPrefs.SetInt("Level7Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level7Stars = PlayerPrefs.GetInt("Level7Stars");
			if(level7Stars < 1)
			{
				PlayerPrefs.SetInt("Level7Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level8: 230 or less earns 3 stars, 231 to 250 earns 2, and anything above 250 earns 1.
	/// </summary>
	private static void level8()
	{
		if(timeOfMissionCompleted <= 230)
		{
			int level8Stars = PlayerPrefs.GetInt("Level8Stars");
			if(level8Stars < 3)
			{
				PlayerPrefs.SetInt("Level8Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 250)
		{
			int level8Stars = PlayerPrefs.GetInt("Level8Stars");
			if(level8Stars < 2)
			{
				PlayerPrefs.SetInt("Level8Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level8Stars = PlayerPrefs.GetInt("Level8Stars");
			if(level8Stars < 1)
			{
				PlayerPrefs.SetInt("Level8Stars", 1);
			}
			numberOfStars = 1;
		}
	}
	
	/// <summary>
	/// Level9: 170 or less earns 3 stars, 171 to 185 earns 2, and anything above 185 earns 1.
	/// </summary>
	private static void level9()
	{
		if(timeOfMissionCompleted <= 170)
		{
			int level9Stars = PlayerPrefs.GetInt("Level9Stars");
			if(level9Stars < 3)
			{
				PlayerPrefs.SetInt("Level9Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 185)
		{
			int level9Stars = PlayerPrefs.GetInt("Level9Stars");
			if(level9Stars < 2)
			{
				PlayerPrefs.SetInt("Level9Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level9Stars = PlayerPrefs.GetInt("Level9Stars");
			if(level9Stars < 1)
			{
				PlayerPrefs.SetInt("Level9Stars", 1);
			}
			numberOfStars = 1;
		}
	}
		
	/// <summary>
	/// Level10 has the narrowest two star band: 110 or less earns 3 stars, 111 to 115 earns 2, and
	/// 116 or more earns 1.
	/// </summary>
	private static void level10()
	{
		if(timeOfMissionCompleted <= 110)
		{
			int level10Stars = PlayerPrefs.GetInt("Level10Stars");
			if(level10Stars < 3)
			{
				PlayerPrefs.SetInt("Level10Stars", 3);	
			}
			numberOfStars = 3;
		}
		else if(timeOfMissionCompleted <= 115)
		{
			int level10Stars = PlayerPrefs.GetInt("Level10Stars");
			if(level10Stars < 2)
			{
				PlayerPrefs.SetInt("Level10Stars", 2);
			}
			numberOfStars = 2;
		}
		else
		{
			int level10Stars = PlayerPrefs.GetInt("Level10Stars");
			if(level10Stars < 1)
			{
				PlayerPrefs.SetInt("Level10Stars", 1);
			}
			numberOfStars = 1;
		}
		
	
	}
}
