// Stand-in for the ad manager: always there, and no ad ever selects a helicopter.
public class AdMander
{
	public static AdMander Instance = new AdMander();

	public int selectNum;
}
