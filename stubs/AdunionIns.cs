// Stand-in for the ad SDK (AdunionIns). It shows no ad: each call prints "ad: <call> <argument>".
using UnityEngine;

public class AdunionIns
{
	public static readonly AdunionIns Instance = new AdunionIns();

	public void InitAdunionInsCs() { Engine.Print("ad: InitAdunionInsCs"); }
	public void ShowBannerAdCs(int position) { Engine.Print("ad: ShowBannerAdCs " + position); }
	public void ShowFullScreenAdCs(string place) { Engine.Print("ad: ShowFullScreenAdCs " + place); }
	public void CloseBannerAdCs() { Engine.Print("ad: CloseBannerAdCs"); }
	public void DestroyAdsCs() { Engine.Print("ad: DestroyAdsCs"); }
}
