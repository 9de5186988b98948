/*
 * Static fields that keep their values across scene loads: the scene to load, the gameplay flag,
 * the ad counter and the game-over flag.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{
    public static string sceneToLoad = "MainMenu";
    public static bool wasInGamePlay = false;
    public static int AdShowTime = 0;
    public static int isGameOver = 0;
}
