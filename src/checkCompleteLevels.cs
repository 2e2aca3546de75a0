// Which maps the player has completed.
public static class checkCompleteLevels
{
	public static bool map1Complete;

	public static bool map2Complete;
}
