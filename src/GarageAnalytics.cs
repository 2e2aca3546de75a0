using UnityEngine;

// The garage's analytics: there is no analytics service here, each event goes to the log.
public static class GarageAnalytics
{
	public static bool visitedGarage = PlayerPrefs.GetFloat("visitedGarage", 0f) == 1f;

	// The garage's session is open until the player leaves the garage.
	public static bool startSession = true;

	public static int heliName;

	public static void ChangeColorAfterMessage(int numbercar)
	{
		Debug.Log("Analytics: garage colour change, helicopter " + numbercar);
	}

	public static void buyCarAfterMessage(int numbercar)
	{
		Debug.Log("Analytics: garage star unlock, helicopter " + numbercar);
	}

	public static void buyCarAfterMessageIAP(int numbercar)
	{
		Debug.Log("Analytics: garage store purchase, helicopter " + numbercar);
	}

	public static void JustExitGarage()
	{
		Debug.Log("Analytics: garage exit");
	}
}
