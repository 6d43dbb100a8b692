using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is a helper class that encompasses all of the sample code for all features for testing AdMobMediationPlugin
/// </summary>
public class testSceneUIManager : Prime31.MonoBehaviourGUI
{
	private Dictionary<FenmeRen.ePlacementId, string> adPlacementIds = new Dictionary<FenmeRen.ePlacementId, string>();
	
	public void Start()
	{
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x50, "YOUR_ADMOB_UNIT_ID_320x50");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x50, "YOUR_ADMOB_UNIT_ID_TABLET_320x50");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_468x60, "YOUR_ADMOB_UNIT_ID_TABLET_468x60");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_728x90, "YOUR_ADMOB_UNIT_ID_TABLET_728x90");
        
        
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x250, "YOUR_ADMOB_UNIT_ID_320x250");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x250, "YOUR_ADMOB_UNIT_ID_TABLET_320x250");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdMobInterstitialId, "YOUR_ADMOB_UNIT_ID_INTERSTITIAL");
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_1024x768, "YOUR_ADMOB_UNIT_ID_TABLET_1024x768");
    }
	
#if !UNITY_EDITOR && UNITY_ANDROID
	void OnGUI()
	{
		beginColumn();
		
		if( GUILayout.Button( "Set Test Devices" ) )
		{
            RRAdNetworkMediation.ConversionReport("YOUR_CONVERSION_ID", "YOUR_CONVERSION_LABEL", "0.00", false);
            RRAdNetworkMediation.setTestDevices( new string[] { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2", "TEST_DEVICE_ID_3", "0123456789ABCDEF", "TEST_DEVICE_ID_5", "TEST_DEVICE_ID_6", "TEST_DEVICE_ID_7", "TEST_DEVICE_ID_8", "TEST_DEVICE_ID_9" } );
		}


		if (IsTablet())
		{
			if( GUILayout.Button( "Create 320x50 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_Tablet_320x50], eGoogleMobileAdsSize.BANNER_SIZE_320x50, eGoogleMobileAdPlacement.BottomLeft );
			}


			if( GUILayout.Button( "Create 468x60 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_Tablet_468x60], eGoogleMobileAdsSize.FULL_BANNER_SIZE_468x60, eGoogleMobileAdPlacement.BottomLeft );
			}
			
			if( GUILayout.Button( "Create 728x90 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_Tablet_728x90], eGoogleMobileAdsSize.LEADERBOARD_SIZE_728x90, eGoogleMobileAdPlacement.BottomLeft );
			}

			if( GUILayout.Button( "Create 300x250 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_Tablet_320x250], eGoogleMobileAdsSize.MEDIUM_RECTANGLE_SIZE_300x250, eGoogleMobileAdPlacement.Centered, 1);
			}
		}
		else
		{
			if( GUILayout.Button( "Create 320x50 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_320x50], eGoogleMobileAdsSize.BANNER_SIZE_320x50, eGoogleMobileAdPlacement.BottomLeft);
			}

			
			if( GUILayout.Button( "Create 300x250 Banner" ) )
			{
				RRAdNetworkMediation.createBanner( adPlacementIds[FenmeRen.ePlacementId.AdSize_320x250], eGoogleMobileAdsSize.MEDIUM_RECTANGLE_SIZE_300x250, eGoogleMobileAdPlacement.Centered, 1);
			}
		}
		
		
		if( GUILayout.Button( "Destroy Banner" ) )
		{
			RRAdNetworkMediation.destroyBanner();
		}
		
		endColumn( true );

		
		if( IsTablet() )
		{
			if( GUILayout.Button( "Request Interstitial" ) )
			{
				RRAdNetworkMediation.requestInterstital( adPlacementIds[FenmeRen.ePlacementId.AdSize_Tablet_1024x768] );
			}
		}else
		{
			if( GUILayout.Button( "Request Interstitial" ) )
			{
				RRAdNetworkMediation.requestInterstital( adPlacementIds[FenmeRen.ePlacementId.AdMobInterstitialId]);
			}
		}

		
		if( GUILayout.Button( "Is Interstitial Ready?" ) )
		{
			var result = RRAdNetworkMediation.isInterstitalReady();
			Debug.Log(UnityConstants.LOG_TAG + "is interstitial ready? " + result);
		}


		if( GUILayout.Button( "Display Interstitial" ) )
		{
			RRAdNetworkMediation.displayInterstital();
		}
		
		
		endColumn();
	}

	private bool IsTablet()
	{
		return (RRAdNetworkMediation.isLargeDevice() || RRAdNetworkMediation.isXLargeDevice());

	}


#endif
}
