using UnityEngine;

// Settings shared by the scenes.
public static class Config
{
	public static bool toMenu;

	public static bool muteAll;

	public static bool muteMusic;

	public static int STARS;

	// The chosen helicopter, which the garage saves as "car".
	public static int CAR = PlayerPrefs.GetInt("car", 1);

	public static Color COLORCAR;

	public static float AudioTime;

	// When true the garage hands out purchases: nothing sets it.
	public static bool DEBUG = false;

	public static Toast myToast;

	public static string BundleID = "com.example.helicoptergarage";
}
