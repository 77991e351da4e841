// Stand-in for the ad network, not the network itself: it writes out what would be shown.
public class AdManager
{
	static AdManager sharedInstance;

	public static AdManager SharedController()
	{
		if (sharedInstance == null) {
			sharedInstance = new AdManager();
		}
		return sharedInstance;
	}

	public void ShowChartboostMoreApps()
	{
		System.Console.WriteLine("ads: more apps page shown");
	}
}
