using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RRMediatorTestUI : Prime31.MonoBehaviourGUI
{
	private FenmeRen.FenmeRenController mediationController;
	
	/// <summary>
	/// PlacementID Dictionary for AdMob Banner Placements
	/// </summary>
	private Dictionary<FenmeRen.ePlacementId, string> adPlacementIds = new Dictionary<FenmeRen.ePlacementId, string>();
	/// <summary>
	/// Additional PlacementID Dictionary for AdDuplex Banner Placements
	/// </summary>
	private Dictionary<FenmeRen.ePlacementId,AdDuplexDefinition> AdDuplexPlacementIds = new Dictionary<FenmeRen.ePlacementId, AdDuplexDefinition>();
	/// <summary>
	/// Additional Placement ID Dictionary for Smaato Banner Placements
	/// </summary>
	private Dictionary<FenmeRen.ePlacementId,SmaatoDefinition> SmaatoPlacementIds = new Dictionary<FenmeRen.ePlacementId, SmaatoDefinition>();
	/// <summary>
	/// Additional PlacementID Dictionary for Microsoft PubCenter Banner Placements
	/// </summary>
	private Dictionary<FenmeRen.ePlacementId,PubCenterDefinition> PubCenterPlacementIds = new Dictionary<FenmeRen.ePlacementId, PubCenterDefinition>();
	
	
	private static string REQUEST_URL = "http://mediation.example/ads_dev/md.request.php";
	private static string MEDIATION_URL = "http://www.mediation.example/ads_dev/md.mediators.php?pub=snowparty_lite_ios";
	
	void Start()
	{
		mediationController = gameObject.AddComponent<FenmeRen.FenmeRenController>();
		

		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_1024x768, "YOUR_ADMOB_UNIT_ID_TABLET_1024x768");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdMobInterstitialId, "YOUR_ADMOB_UNIT_ID_INTERSTITIAL");
        adPlacementIds.Add(FenmeRen.ePlacementId.RewardVideo, "YOUR_ADMOB_UNIT_ID_REWARD_VIDEO");

		// Initialize our placement ids to test AdMobs
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x250, "YOUR_ADMOB_UNIT_ID_320x250");
        
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x50, "YOUR_ADMOB_UNIT_ID_320x50");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x50, "YOUR_ADMOB_UNIT_ID_TABLET_320x50");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_468x60, "YOUR_ADMOB_UNIT_ID_TABLET_468x60");
		adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x250, "YOUR_ADMOB_UNIT_ID_TABLET_320x250");
        adPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_728x90, "YOUR_ADMOB_UNIT_ID_TABLET_728x90");
		
		
		//Configuration
		System.Collections.Hashtable htAdmobConfig = new System.Collections.Hashtable();
		htAdmobConfig.Add("ids", adPlacementIds);
		
		htAdmobConfig.Add("admobid", "YOUR_ADMOB_PUBLISHER_ID");
		
		System.Collections.Hashtable htFyberConfig = new System.Collections.Hashtable();
		htFyberConfig.Add("app_id", "YOUR_FYBER_APP_ID");
		htFyberConfig.Add("token", "YOUR_FYBER_SECURITY_TOKEN");
	
		mediationController.AddMediator(FenmeRen.eMediator.AdMob, htAdmobConfig);

		mediationController.AddMediator(FenmeRen.eMediator.Fyber, htFyberConfig);
        
		System.Collections.Hashtable htMPConfig = new System.Collections.Hashtable();
		Dictionary<FenmeRen.ePlacementId,string> mopubPlacementIds = new Dictionary<FenmeRen.ePlacementId, string>();
		
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x250, "YOUR_MOPUB_UNIT_ID_320x250");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_320x50, "YOUR_MOPUB_UNIT_ID_320x50");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x50, "YOUR_MOPUB_UNIT_ID_TABLET_320x50");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_468x60, "YOUR_MOPUB_UNIT_ID_TABLET_468x60");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_320x250, "YOUR_MOPUB_UNIT_ID_TABLET_320x250");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_728x90, "YOUR_MOPUB_UNIT_ID_TABLET_728x90");
		
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdMobInterstitialId, "YOUR_MOPUB_UNIT_ID_INTERSTITIAL");
		mopubPlacementIds.Add(FenmeRen.ePlacementId.AdSize_Tablet_1024x768, "YOUR_MOPUB_UNIT_ID_TABLET_1024x768");
        mopubPlacementIds.Add(FenmeRen.ePlacementId.RewardVideo, "YOUR_MOPUB_UNIT_ID_REWARD_VIDEO");
        mopubPlacementIds.Add(FenmeRen.ePlacementId.RewardVideoTablet, "YOUR_MOPUB_UNIT_ID_REWARD_VIDEO_TABLET");
		
		htMPConfig.Add("ids", mopubPlacementIds);
		mediationController.AddMediator(FenmeRen.eMediator.MoPub, htMPConfig);
	}
	
	
#if UNITY_ANDROID
	void OnGUI()
	{
		beginColumn();
		
		if( GUILayout.Button( "Start Mediator" ) )
		{
			mediationController.StartMediation(string.Empty);
		}
		

		if( GUILayout.Button( "Show Banner" ) )
		{
			mediationController.ShowBannerAd();
		}

#region Offer Wall
		if( GUILayout.Button( "Show Offerwall" ) )
		{
			mediationController.ShowOffer();
		}
#endregion
		
		endColumn( true );
		

		if( GUILayout.Button( "Request RichMedia" ) )
		{
			mediationController.RequestRichMedia();
		}

		if( GUILayout.Button( "Show VideoAd" ) )
		{
			mediationController.ShowVideoAd();
		}

		if( GUILayout.Button( "Show Interstitial" ) )
		{
			mediationController.ShowFullScreenAd();
		}

		

		if( GUILayout.Button( "Destroy Banner" ) )
		{
			mediationController.CloseBannerAd();
		}

		
		endColumn();
	}
#endif
}
