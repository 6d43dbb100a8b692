/*
 * Base push-notification module: Register throws, but the helpers run on any platform.
 * SimpleTripleDes encrypts a string to Base64. StartJob is a coroutine that posts a form to
 * SERVER_URL and logs the reply; it must run through StartCoroutine, after a subclass sets
 * SERVER_URL, which starts empty.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace DorbeBex
{
	public class RRPushNotification : MonoBehaviour
	{
		#region Fields

		private const string TRIPLE_DES_KEY = "YOUR_TRIPLE_DES_KEY_24CH";

		protected string SERVER_URL = string.Empty;
		protected string APP_NAME = string.Empty;

		#endregion

		#region Methods

		public virtual bool IsImplemented()
		{
			return false;
		}

		public virtual void Register()
		{
			throw new NotImplementedException(GetType().Name + ".Register is not supported on this platform.");
		}

		public string SimpleTripleDes(string aData)
		{
			using (TripleDES tripleDes = TripleDES.Create())
			{
				// TripleDES needs a 16- or 24-byte key, so setting Key throws unless the
				// constant's UTF-8 bytes have one of those lengths.
				tripleDes.Key = Encoding.UTF8.GetBytes(TRIPLE_DES_KEY);
				tripleDes.Mode = CipherMode.ECB;
				tripleDes.Padding = PaddingMode.PKCS7;
				byte[] data = Encoding.UTF8.GetBytes(aData);
				return Convert.ToBase64String(tripleDes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}

		public IEnumerator StartJob(WWWForm aForm)
		{
			WWW request = new WWW(SERVER_URL, aForm);
			yield return request;

			if (!string.IsNullOrEmpty(request.error))
				Debug.LogError(GetType().Name + " post failed: " + request.error);
			else
				Debug.Log(GetType().Name + " server answered: " + request.text);
		}

		#endregion
	}
}
