// Stand-in for the AdMob ad plug-in: no ads are served here; each call prints one line saying what
// the ad would do.
using System;

public class AdmobAd {
	public enum BannerAdType { Universal_SmartBanner }
	public enum AdLayout { Bottom_Centered }

	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadBannerAd(BannerAdType adType, AdLayout layout) {
		Console.WriteLine("[ad] load a " + adType + " banner at " + layout);
	}

	public void ShowBannerAd() { Console.WriteLine("[ad] show the banner"); }

	public void HideBannerAd() { Console.WriteLine("[ad] hide the banner"); }

	public void LoadInterstitialAd(bool value) { Console.WriteLine("[ad] load an interstitial"); }
}
