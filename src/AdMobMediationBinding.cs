/*
 * Forwards ad, conversion and rewarded-video calls from C# to native functions compiled into the
 * iOS player. Every public method checks that Application.platform is IPhonePlayer and otherwise
 * returns without doing anything, so in the editor and on other platforms calls have no effect and
 * isInterstitialAdReady reports false. The class has no fields: each wrapper passes its arguments
 * straight through, and the convenience overloads fill in defaults before calling the full init or
 * createBanner.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using Prime31;


public class AdMobMediationBinding
{
	/// <summary>
	/// __Internal makes Unity's iOS build resolve these externs from code statically linked into
	/// the app binary.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _AdMobMediationInit( string publisherId, bool isTesting );

	[DllImport("__Internal")]
	private static extern void _AdMobMediationTagForChildDirectedTreatment( bool tagForChildDirectedTreatment );

	[DllImport("__Internal")]
	private static extern void _AdMobMediationSetTestDevice( string deviceId );

	[DllImport("__Internal")]
	private static extern void _AdMobMediationCreateBanner( string adUnitId, int bannerType, int position, bool backgroundSplash );

	[DllImport("__Internal")]
	private static extern void _AdMobMediationDestroyBanner();

	[DllImport("__Internal")]
	private static extern void _AdMobMediationRequestInterstitalAd( string interstitialUnitId );

	[DllImport("__Internal")]
	private static extern bool _AdMobMediationIsInterstitialAdReady();

	[DllImport("__Internal")]
	private static extern void _AdMobMediationShowInterstitialAd();

	[DllImport("__Internal")]
	private static extern void _AdMobMediationHideInterstitialAd();

    [DllImport("__Internal")]
    private static extern void _GoogleAdConversion(string conversionId, string conversionLabel, string value);

    [DllImport("__Internal")]
    private static extern void _AdMobMediationRequestRVAd(string id, string uid);

    [DllImport("__Internal")]
    private static extern void _AdMobMediationShowRVAd();


	public static void init( string publisherId )
	{
		// Testing mode stays off unless the two-argument overload is called.
		init(publisherId, false);
	}
	
	
	public static void init( string publisherId, bool isTesting )
	{
		// The platform check keeps the extern from being called where the native symbol does not
		// exist, such as in the editor.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationInit( publisherId, isTesting );
	}
	
	
	#region Settings

	public static void setTagForChildDirectedTreatment( bool shouldTag )
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationTagForChildDirectedTreatment( shouldTag );
	}

	public static void setTestDevices( string[] deviceIds )
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// Each id reaches the native side in its own call, in array order. A null array throws
			// here only on iOS, because on other platforms the loop never runs.
			foreach( var id in deviceIds )
				_AdMobMediationSetTestDevice( id );
		}
	}
	#endregion
	
	#region Banners

	public static void createBanner( AdMobMedBannerType bannerType, AdMobMedAdPosition position )
	{
		// Passes a null ad unit id and lets backgroundSplash default to false.
		createBanner( null, bannerType, position);
	}


	public static void createBanner( AdMobMedBannerType bannerType, bool backgroundSplash )
	{
		// When the splash flag is supplied, the position is always Centered.
		createBanner( null, bannerType, AdMobMedAdPosition.Centered, backgroundSplash);
	}


    public static void createBanner(string adUnitId, AdMobMedBannerType bannerType, AdMobMedAdPosition position, bool backgroundSplash = false)
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationCreateBanner( adUnitId, (int)bannerType, (int)position, backgroundSplash);
	}


	public static void destroyBanner()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationDestroyBanner();
	}

	#endregion


	#region Interstitials

	public static void requestInterstital( string interstitialUnitId )
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationRequestInterstitalAd( interstitialUnitId );
	}


	public static bool isInterstitialAdReady()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			return _AdMobMediationIsInterstitialAdReady();
		// Off iOS this reports false, which looks the same as an interstitial that is not ready
		// yet.
		return false;
	}


	public static void displayInterstital()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationShowInterstitialAd();
	}


	public static void hideInterstital()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			_AdMobMediationHideInterstitialAd();
	}

    #endregion 

    #region Conversion Tracking

    public static void adConversion(string conversionId, string conversionLabel, string value)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GoogleAdConversion(conversionId, conversionLabel, value);
    }

    #endregion

    #region Rewarded Video

    public static void requestRVAd(string adUnitId)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _AdMobMediationRequestRVAd(adUnitId, SystemInfo.deviceUniqueIdentifier);
    }

    public static void showRVAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _AdMobMediationShowRVAd();
    }

    #endregion
}
