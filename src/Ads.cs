using UnityEngine;
using GoogleMobileAds.Api;

public class Ads {
	public static BannerView bannerView;
	private static InterstitialAd interstitial;
	public static string adUnitId1 = "YOUR_DEFAULT_BANNER_AD_UNIT_ID";
	public static string adUnitId2 = "YOUR_DEFAULT_INTERSTITIAL_AD_UNIT_ID";

	public static string android_ads1="YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public static string android_ads2="YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public static string ios_ads1="YOUR_IOS_BANNER_AD_UNIT_ID";
	public static string ios_ads2="YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
	public static string wf_ads1="YOUR_WINDOWS_BANNER_AD_UNIT_ID";
	public static string wf_ads2="YOUR_WINDOWS_INTERSTITIAL_AD_UNIT_ID";
	
	public static void showBanner(){
		#if UNITY_ANDROID
		adUnitId1=android_ads1;
		adUnitId2=android_ads2;
		#elif UNITY_IPHONE
		adUnitId1=ios_ads1;
		adUnitId2=ios_ads2;
		#else
		adUnitId1=wf_ads1;
		adUnitId2=wf_ads2;
		#endif
		if (bannerView == null) {
			bannerView = new BannerView (adUnitId1, AdSize.Banner, AdPosition.Bottom);
			AdRequest request = new AdRequest.Builder ().Build ();
			bannerView.LoadAd (request);
		}
		if (bannerView != null) {
			bannerView.Show ();
		}
	}

	public static void hideBanner(){
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	public static void showFullScreen(int size){
		int count = PlayerPrefs.GetInt ("Ads");
	
		count++;
		if (count >= size) {
			count = 0;
			if (interstitial != null) {
				interstitial.Destroy ();
			}
			interstitial = new InterstitialAd (adUnitId2);
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
			interstitial.AdLoaded += HandleAdLoaded;
		}
		PlayerPrefs.SetInt("Ads", count);
	}
	public static void HandleAdLoaded(object sender, System.EventArgs args)
	{
		interstitial.Show ();
	}
}
