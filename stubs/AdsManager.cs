// Stand-in for the game's ad service: it shows no ad, and counts the ads asked for and whether the
// small banner is up, so a run can see what the game asked.
public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager();
	public int adsShown;
	public bool bannerShown;
	public void showUnityAdmob() => adsShown++;
	public void showSmallBanner() => bannerShown = true;
	public void hideSmallBanner() => bannerShown = false;
}
