/*
 * Checks the Google Play license at start and keeps the outcome in PlayerPrefs. Start creates an
 * RRGoogleLicenseManager object, subscribes to its results and to alert clicks, then requests a
 * check. Success stores LICENSED and an expiry ten days ahead. Failure runs
 * CheckGooglePlayLicense, which counts failed checks and, past the allowed count, stores
 * NOT_LICENSED and shows an alert whose OK or cancel opens AppURL and quits.
 */
using UnityEngine;
using Prime31;

namespace DorbeBex
{
	public class RRLicenseCheckerAndroid : RRLicenseChecker
	{
		
		/// <summary>
		/// Members are stored in PlayerPrefs by their ToString names, so renaming one changes what
		/// CacheLicense and IsLocked recognise in saved data.
		/// </summary>
		public enum eLicenseState
		{
			LICENSED,
			NOT_LICENSED,
			UNDEFINE,
			NOT_CHECKED,
		};
		
		private string BASE64 = string.Empty;
		private bool ENABLE_LVL_CHECK = true;
		
		eLicenseState CurrentLicenseState = eLicenseState.NOT_CHECKED;
		
		/// <summary>
		/// These are the PlayerPrefs keys for the expiry date, the cached response and the
		/// failed-check counter.
		/// </summary>
		private string KEY_VALID_TIME = "KEY_VALID_TIME";
		private string KEY_RESPONSE = "KEY_CACHE_RESPONSE";
		private string KEY_LICENSE_COUNTER = "KEY_LICENSE_COUNTER";
		private int VALID_DAYS = 10;
		private int LICENSE_COUNTER = 10;
		private bool isSessionValid;
		private int retryCount;
		
		string timeString = string.Empty;
		string licenseInfo = string.Empty;
		
		void Start()
		{
			
			AppURL = PluginDatabase.Instance.LicenseChecker.AppURL;
			BASE64 = PluginDatabase.Instance.Base64Key;
			
			GameObject googleLicense = new GameObject();
			googleLicense.AddComponent<RRGoogleLicenseManager>();
			RRGoogleLicenseManager.onLicensingSuccessfulEvent += licenseCheckedSuccessfully;
			RRGoogleLicenseManager.onLicensingFailedEvent += licenseCheckedFailed;
			
			EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
			EtceteraAndroidManager.alertCancelledEvent += HandlealertCancelledEvent;
			
			StartChecking();
			
			Debug.Log("<color=green>" + GetType ().Name + " Module Initialized!</color>");
		}
		
		
		public override bool IsImplemented ()
		{
			return true;
		}


		#region Listeners
		void licenseCheckedFailed (string error)
		{
			Debug.Log("licenseCheckedFailed: " + error);
			CurrentLicenseState = eLicenseState.NOT_LICENSED;
			CheckGooglePlayLicense();
		}
		
		
		void licenseCheckedSuccessfully (string result)
		{
			Debug.Log("licenseCheckedSuccessfully: " + result);
			CurrentLicenseState = eLicenseState.LICENSED;
			MarkGreen();
			UpdateCache();
		}
		
		
		void StartChecking ()
		{
			// isSessionValid starts false and is only set to false in this class, so this check
			// runs on every call.
			if(!isSessionValid)
			{
				RRGoogleLiceneBinding.checkLicense(BASE64);
			}
			
		}
		
		
		void CheckGooglePlayLicense ()
		{
			// Nothing happens here once the cache holds LICENSED. Example from
			// licenseCheckedFailed: the counter, kept in PlayerPrefs and never reset here, goes
			// from 0 to 1 and the method returns. Only on the eleventh failure does it exceed
			// LICENSE_COUNTER; then, with CurrentLicenseState at NOT_LICENSED, the app is marked
			// locked and the alert is shown.
			if(CacheLicense() != eLicenseState.LICENSED && retryCount < 2)
			{
				isSessionValid = false;
				UpdateLicenseCounter();
				if(!IsCounterInvalid())
				{
					Debug.Log("IsCounterInvalid ---->>> " + IsCounterInvalid());
					return;
				}
				else
				{
					if(CurrentLicenseState == eLicenseState.LICENSED)
					{
						Debug.Log("It's a Licensed Version!");
						MarkGreen();
						UpdateCache();
					}
					else if(CurrentLicenseState == eLicenseState.NOT_LICENSED)
					{
						Debug.Log("It's NOT_LICENSED Version!");
						MarkLocked();
						EtceteraAndroid.showAlert ("Licensing Failed","Make sure you are connected and launch the game again","OK");
					}	
					else if(CurrentLicenseState == eLicenseState.NOT_CHECKED)
					{
						Debug.Log("Starting License checking!");
						RRGoogleLiceneBinding.checkLicense(BASE64);
					}
					else if(CacheLicense() == eLicenseState.NOT_LICENSED)
					{
						EtceteraAndroid.showAlert ("Licensing Failed","Make sure you are connected and launch the game again","OK");
					}	
					else if(CacheLicense() == eLicenseState.LICENSED)
					{
						retryCount++;
						Debug.Log("User was licensed before, go for renew!");
						RRGoogleLiceneBinding.checkLicense(BASE64);
					}
					else
					{
						Debug.Log("You have to check your license for one time!");
						EtceteraAndroid.showAlert ("Licensing Failed","Make sure you are connected and launch the game again","OK");	
					}
				}
				
			}
		}
		
		void HandlealertCancelledEvent ()
		{
			Debug.Log("HandlealertCancelledEvent");
			// Dismissing the alert counts as pressing OK unless the license is confirmed, so an
			// unlicensed user still ends at AppURL and the app quits.
			if(CurrentLicenseState != eLicenseState.LICENSED)
			{
				alertButtonClicked("OK");	
			}
		}	
		
		void alertButtonClicked (string text)
		{
			Debug.Log("alert button clicked: " + text);
			if( text == "OK" )
			{
				Application.OpenURL(AppURL);
				Application.Quit();
			}
		}
		#endregion
		
		#region Methods
		public bool IsCounterInvalid()
		{
			int saveCounter = PlayerPrefs.GetInt(KEY_LICENSE_COUNTER, 0);
			if( saveCounter > LICENSE_COUNTER)
			{
				return true;
			}
			return false;
		}
		
		public void UpdateLicenseCounter()
		{
			int saveCounter = PlayerPrefs.GetInt(KEY_LICENSE_COUNTER, 0);
			saveCounter++;
			PlayerPrefs.SetInt(KEY_LICENSE_COUNTER,saveCounter);
		}
		
		/// <summary>
		/// Example: UpdateCache run on day 0 stores day 10, and this returns false until the clock
		/// passes that moment. A cache that is not LICENSED counts as expired whatever the date,
		/// and with ENABLE_LVL_CHECK off nothing expires.
		/// </summary>
		public bool IsCacheExpire()
		{
			if(!ENABLE_LVL_CHECK)
				return false;
			
			if(CacheLicense() != eLicenseState.LICENSED)
			{
				return true;
			}
			
			string strSaveDate = PlayerPrefs.GetString(KEY_VALID_TIME);
			long saveDate = long.Parse(strSaveDate);
			// FromBinary reverses the ToBinary value written by UpdateCache and keeps the DateTime
			// kind.
			System.DateTime date = System.DateTime.FromBinary(saveDate);
			
			if(System.DateTime.Now.CompareTo(date) > 0)
			{
				return true;
			}
			return false;
		}
		
		public bool IsLocked()
		{
			string response = PlayerPrefs.GetString(KEY_RESPONSE,eLicenseState.UNDEFINE.ToString());
			if( response == eLicenseState.NOT_LICENSED.ToString() )
			{
				return true;
			}
			return false;
		}
		
		public void SaveLicenseInfo()
		{
			// Snapshots the expiry and the response so RestoreLicenseInfo can write them back;
			// calling Restore first writes the empty initial strings.
			timeString = PlayerPrefs.GetString(KEY_VALID_TIME);
			licenseInfo = PlayerPrefs.GetString(KEY_RESPONSE, eLicenseState.UNDEFINE.ToString());
		}
		
		public void RestoreLicenseInfo()
		{
			PlayerPrefs.SetString(KEY_VALID_TIME, timeString);
			PlayerPrefs.SetString(KEY_RESPONSE, licenseInfo);
		}
		
		public eLicenseState CacheLicense()
		{
			// Missing or unrecognised values fall back to UNDEFINE, which is also the stored
			// default.
			string response = PlayerPrefs.GetString(KEY_RESPONSE,eLicenseState.UNDEFINE.ToString());
			if( response == eLicenseState.LICENSED.ToString())
			{
				return eLicenseState.LICENSED;
			}
			else if( response == eLicenseState.NOT_LICENSED.ToString())
			{
				return eLicenseState.NOT_LICENSED;
			}
			
			return eLicenseState.UNDEFINE;
		}
		
		public void UpdateCache()
		{
			System.DateTime saveDate = System.DateTime.Now.AddDays(VALID_DAYS);
			long saveLong = saveDate.ToBinary();
			PlayerPrefs.SetString(KEY_VALID_TIME, saveLong.ToString());
		}
		
		public void MarkGreen()
		{
			PlayerPrefs.SetString(KEY_RESPONSE,eLicenseState.LICENSED.ToString());
		}
		
		public void MarkLocked()
		{
			PlayerPrefs.SetString(KEY_RESPONSE,eLicenseState.NOT_LICENSED.ToString());
		}	
		#endregion
	}
}
