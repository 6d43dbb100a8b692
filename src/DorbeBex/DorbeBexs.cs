/*
 * Builds one GameObject that survives scene loads and carries one module component per platform
 * service, each exposed by a read-only property. GetInstance creates the object on first use, and
 * AddComponent runs Awake at once. Awake reads the PluginDatabase settings and, for most features,
 * adds the Android subclass when that feature's flag is on and the base class otherwise. Base
 * modules report IsImplemented false and many of their calls throw NotImplementedException, so
 * callers check a module before using it.
 */
using UnityEngine;

namespace DorbeBex
{
	/// <summary>
	/// One object, kept across scenes, with a module per feature: the Android module where the settings
	/// switch the feature on, else the base module, which is not implemented.
	/// </summary>
	public class DorbeBexs : MonoBehaviour
	{
		#region Fields

		/// <summary>
		/// Filled by GetInstance. Unity's == also treats a destroyed instance as null, so a new
		/// object is built in that case.
		/// </summary>
		private static DorbeBexs m_instance;

		private RRFacebook m_facebook;
		private RRTwitter m_twitter;
		private RRMail m_mail;
		private RRGameNetwork m_gameNetwork;
		private RRIAP m_iap;
		private RRDolby m_dolby;
		private RRLocalNotification m_localNotification;
		private RRPushNotification m_pushNotification;
		private RRAnalytics m_analytics;
		private RRLicenseChecker m_licenseChecker;
		private RRMobileAssociates m_mobileAssociates;
		private RRScreen m_screen;

		#endregion

		#region Properties

		public RRFacebook Facebook { get { return m_facebook; } }
		public RRTwitter Twitter { get { return m_twitter; } }
		public RRMail Mail { get { return m_mail; } }
		public RRGameNetwork GameNetwork { get { return m_gameNetwork; } }
		public RRIAP IAP { get { return m_iap; } }
		public RRDolby Dolby { get { return m_dolby; } }
		public RRLocalNotification LocalNotification { get { return m_localNotification; } }
		public RRPushNotification PushNotification { get { return m_pushNotification; } }
		public RRAnalytics Analytics { get { return m_analytics; } }
		public RRLicenseChecker LicenseChecker { get { return m_licenseChecker; } }
		public RRMobileAssociates MobileAssociates { get { return m_mobileAssociates; } }
		public RRScreen Screen { get { return m_screen; } }

		#endregion

		#region Methods

		public static DorbeBexs GetInstance()
		{
			if (m_instance == null)
			{
				GameObject dorbeBex = new GameObject("DorbeBex");
				// Without this, a scene change would destroy the object and its modules, and the
				// next GetInstance would build fresh ones.
				DontDestroyOnLoad(dorbeBex);
				m_instance = dorbeBex.AddComponent<DorbeBexs>();
			}
			return m_instance;
		}

		private void Awake()
		{
			// Without a PluginDatabase asset in Resources, Instance is null and this line throws.
			// Definitions left unassigned in the asset throw on the flag reads below.
			PlatformDefinition platform = PluginDatabase.Instance.Platform;
			GooglePlayDefinition googlePlay = PluginDatabase.Instance.GooglePlay;

			m_facebook = AddModule<RRFacebook, RRFacebookAndroid>(platform.FacebookEnabled);
			// Twitter and local notification always get the base class, and Dolby and mobile
			// associates always get the Android one, whatever the settings say.
			m_twitter = gameObject.AddComponent<RRTwitter>();
			m_mail = AddModule<RRMail, RRMailAndroid>(platform.MailEnabled);
			m_gameNetwork = AddModule<RRGameNetwork, RRGameNetworkAndroid>(googlePlay.GameNetworkEnabled);
			m_iap = AddModule<RRIAP, RRIAPAndroid>(platform.IAPEnabled);
			m_dolby = gameObject.AddComponent<RRDolbyAndroid>();
			m_localNotification = gameObject.AddComponent<RRLocalNotification>();
			m_pushNotification = AddModule<RRPushNotification, RRPushNotificationAndroid>(googlePlay.PushNotificationEnabled);
			m_analytics = AddModule<RRAnalytics, RRAnalyticsAndroid>(platform.AnalyticsEnabled);
			m_licenseChecker = AddModule<RRLicenseChecker, RRLicenseCheckerAndroid>(googlePlay.LicenseCheckerEnabled);
			m_mobileAssociates = gameObject.AddComponent<RRMobileAssociatesAndroid>();
			m_screen = AddModule<RRScreen, RRScreenAndroid>(platform.ScreenResizeEnabled);
		}

		/// <summary>
		/// The constraint TAndroid : TBase lets either component return as TBase. Example: with
		/// MailEnabled false, a plain RRMail is added, and its SharePost throws
		/// NotImplementedException.
		/// </summary>
		private TBase AddModule<TBase, TAndroid>(bool aEnabled) where TBase : Component where TAndroid : TBase
		{
			return aEnabled ? gameObject.AddComponent<TAndroid>() : gameObject.AddComponent<TBase>();
		}

		#endregion
	}
}
