/*
 * Exercises the modules that DorbeBexs.GetInstance exposes: mail, game network, in-app purchases,
 * push notification, analytics, licensing, mobile associates and screen. Most tests start the
 * singleton and advance one or more frames so queued callbacks run, then count event handlers or
 * search Engine.Logged. Plug-in outcomes are steered through switches such as GoogleIAB.markPaid,
 * GoogleIAB.cancelNextPurchase and AdNetworkFill. The push test runs a local HttpListener, which
 * the WWW stub reaches through UNITY_WWW_HOSTS.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using DorbeBex;
using Prime31;
using UnityEngine;
using Xunit;

public class DorbeBexModuleTests : EngineTest
{
	private const string COINS = "YOUR_ANDROID_PRODUCT_ID_COINS";
	private const string UNLOCK_ALL = "YOUR_ANDROID_PRODUCT_ID_UNLOCK_ALL";

	/// <summary>
	/// One frame after GetInstance lets the modules start before a test uses them.
	/// </summary>
	private static DorbeBexs StartDorbeBex()
	{
		DorbeBexs dorbeBex = DorbeBexs.GetInstance();
		Frames(1);
		return dorbeBex;
	}

	[Fact]
	public void MailReachesTheComposer()
	{
		StartDorbeBex().Mail.SharePost("Scores", "I won");
		Assert.True(Logged("EtceteraAndroid: mail composer to \"\", subject \"Scores\": I won"));
	}

	[Fact]
	public void GameNetworkRefusesUntilLoggedInThenGoesThrough()
	{
		RRGameNetwork network = StartDorbeBex().GameNetwork;
		// Each of the five calls below must raise OnNotAuthenticatedEvent once before login,
		// giving 5. After login the count must stay at 5.
		int refused = 0;
		RRGameNetwork.OnNotAuthenticatedEvent += () => refused++;
		Action calls = () =>
		{
			network.ShowLeaderboard("board");
			network.ReportLeaderboardScore(42, "board");
			network.ReportAchievements("first");
			network.ReportIncrementalAchievements("steps", 1, 5);
			network.ShowAchievements();
		};
		calls();
		Assert.Equal(5, refused);

		network.Login();
		Frames(1);
		Assert.True(network.IsAuthenticated());
		calls();
		Frames(1);
		Assert.Equal(5, refused);
		foreach (string line in new[] { "showing leaderboard board", "submitScoreSucceededEvent", "{score: 42}", "achievementId: first, newlyUnlocked: True", "achievement steps at 1 steps", "showing achievements" })
			Assert.True(Logged(line), line);
	}

	[Fact]
	public void InAppPurchasesQueryTheProductsAndFailUnpaidOrCancelled()
	{
		RRIAP iap = StartDorbeBex().IAP;
		int failed = 0, cancelled = 0, restored = 0;
		RRIAP.OnProductPurchasedFailEvent += () => failed++;
		RRIAP.OnProductPurchasedCancelEvent += () => cancelled++;
		RRIAP.OnProductRestoredEvent += () => restored++;
		iap.Initialize();
		Frames(1);
		Assert.True(iap.HasInitialized());
		Assert.True(Logged("GoogleIAB: init with key YOUR_GOOGLE_PLAY_PUBLIC_KEY_FULL"));
		Assert.True(Logged("GoogleIAB: query inventory " + COINS + ", " + UNLOCK_ALL));
		Assert.True(Logged("total purchases: 0, total skus: 2"));

		// Three separate outcomes are expected here. The first purchase has not been marked paid,
		// so it fails. The second is cancelled by cancelNextPurchase. RestoreIAP raises one
		// restore. None of them may store UNLOCK_ALL in PlayerPrefs.
		iap.PurchaseProduct(UNLOCK_ALL, 1);
		Frames(1);
		GoogleIAB.cancelNextPurchase();
		iap.PurchaseProduct(UNLOCK_ALL, 1);
		Frames(1);
		iap.RestoreIAP();
		Assert.Equal(new[] { 1, 1, 1 }, new[] { failed, cancelled, restored });
		Assert.Equal(0, PlayerPrefs.GetInt(UNLOCK_ALL, 0));
	}

	[Fact]
	public void PaidPurchasesAreCountedAndAConsumableIsConsumedFirst()
	{
		RRIAP iap = StartDorbeBex().IAP;
		List<string> purchased = new List<string>();
		int restored = 0;
		RRIAP.OnProductPurchasedEvent += (aProduct, aSaved) => purchased.Add(aProduct + ":" + aSaved);
		RRIAP.OnProductRestoredEvent += () => restored++;
		iap.Initialize();
		Frames(1);

		// Once marked paid, the purchase event must arrive with a saved value of 0, and
		// PlayerPrefs must hold 1 for the product.
		GoogleIAB.markPaid(UNLOCK_ALL);
		iap.PurchaseProduct(UNLOCK_ALL, 1);
		Frames(1);
		Assert.Equal(new[] { UNLOCK_ALL + ":0" }, purchased);
		Assert.Equal(1, PlayerPrefs.GetInt(UNLOCK_ALL, 0));

		GoogleIAB.markPaid(COINS);
		iap.PurchaseProduct(COINS, 1);
		Frames(1);
		// The consumable is consumed first, so its purchase event is not there after one frame and
		// only arrives after a second frame.
		Assert.Single(purchased);
		Frames(1);
		Assert.Equal(COINS + ":0", purchased.Last());
		Assert.Equal(1, PlayerPrefs.GetInt(COINS, 0));

		// Buying the already owned UNLOCK_ALL must come back as a restore, and the inventory query
		// must then count one purchase.
		iap.PurchaseProduct(UNLOCK_ALL, 1);
		Frames(2);
		Assert.Equal(1, restored);
		Assert.True(Logged("total purchases: 1, total skus: 2"));
	}

	[Fact]
	public void PushRegistrationPostsTheEncryptedDeviceDataAndIsCachedForTenDays()
	{
		// Listening on port 0 makes the system pick a free port. The probe is stopped at once so
		// the HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		RRPushNotification push;
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// The WWW stub posts only to hosts listed here, so push.example is sent to the local
			// listener.
			Environment.SetEnvironmentVariable("UNITY_WWW_HOSTS", "push.example=127.0.0.1:" + port);
			Task<string> posted = Task.Run(() =>
			{
				HttpListenerContext context = server.GetContext();
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("saved"));
				context.Response.Close();
				return context.Request.Url.AbsolutePath + "?" + body;
			});

			push = StartDorbeBex().PushNotification;
			// The post runs on its own task, so frames are stepped with 10 ms pauses, up to 200
			// times, until the answer is logged.
			for (int i = 0; i < 200 && !Logged("server answered"); i++)
			{
				Engine.Frame();
				Thread.Sleep(10);
			}
			Assert.True(Logged("Log: RRPushNotificationAndroid server answered: saved"));

			// The registration id is the text after the last ": " in the first log line that
			// reports a successful registration.
			string registrationId = Engine.Logged.First(l => l.Contains("registrationSucceededEvent: ")).Split(": ").Last();
			string device = SystemInfo.deviceUniqueIdentifier + "#YOUR_GCM_SENDER_ID_FULL#" + registrationId + "#" + SystemInfo.deviceModel + "#" + DateTime.Now.ToShortDateString() + "#" + SystemInfo.operatingSystem + "#";
			Assert.StartsWith("/push_notification_android/save_apn_data.php?", posted.Result);
			var form = HttpUtility.ParseQueryString(posted.Result.Split('?')[1]);
			// The form must carry the app name, the push mode "prod", and the '#'-joined device
			// string built above, encrypted with SimpleTripleDes.
			Assert.Equal(new[] { "YOUR_APP_NAME_FULL", "prod", push.SimpleTripleDes(device) }, new[] { form["app_name"], form["push_mode"], form["data"] });
		}

		Engine.Logged.Clear();
		push.Register();
		Assert.False(Logged("registering"));
		// The saved time is written as DateTime.ToBinary of a day in the past. The next Register
		// is then expected to register with the sender again, where the call just before did not.
		PlayerPrefs.SetString("GoogleCloudMessage_Saved_Time", DateTime.Now.AddDays(-1).ToBinary().ToString());
		push.Register();
		Assert.True(Logged("GoogleCloudMessaging: registering with sender YOUR_GCM_SENDER_ID_FULL"));
	}

	[Fact]
	public void AnalyticsEventsReachTheStartedSession()
	{
		RRAnalytics analytics = StartDorbeBex().Analytics;
		analytics.LogEvent("level_start");
		analytics.LogEventWithParameters("level_end", new Dictionary<string, string> { { "score", "7" } });
		Assert.True(Logged("FlurryAnalytics: session started with key YOUR_FLURRY_API_KEY_FULL"));
		Assert.True(Logged("FlurryAnalytics: event level_start () for YOUR_FLURRY_API_KEY_FULL"));
		Assert.True(Logged("FlurryAnalytics: event level_end (score=7) for YOUR_FLURRY_API_KEY_FULL"));
	}

	[Fact]
	public void RefusedLicencePassesTenStartsThenLocksForGood()
	{
		// Each pass is a new launch through Engine.Reset, while this test's PlayerPrefs file stays
		// in place. Starts 1 to 10 must run on, and starts 11 and 12 must quit.
		for (int start = 1; start <= 12; start++)
		{
			Engine.Reset();
			DorbeBexs.GetInstance();
			Frames(3);
			Assert.Equal(start > 10, Engine.QuitRequested);
		}
		Assert.True(Logged("alert \"Licensing Failed\""));
		// At the end, Engine.OpenedURLs must hold exactly one URL, the market page of the package.
		Assert.Equal(new[] { "market://details?id=YOUR_PACKAGE_NAME_FULL" }, Engine.OpenedURLs);
	}

	[Fact]
	public void MobileAssociatesSearchAndGoInactiveOffline()
	{
		RRMobileAssociates associates = StartDorbeBex().MobileAssociates;
		associates.Initialize("YOUR_AMAZON_APP_KEY");
		associates.openLink("racing wheel", "Toys");
		Assert.True(Logged("RRMobileAssociatesAmazon: search \"racing wheel\" in Toys for YOUR_AMAZON_APP_KEY"));
		associates.IsActive = true;
		Assert.True(associates.IsActive);
		// With no network, IsActive must read false even though it was just set to true.
		Engine.Set("Reachability", "NotReachable");
		Assert.False(associates.IsActive);
	}

	[Fact]
	public void ScreenResizesWhereTheSettingIsOn()
	{
		// The screen module must report that the screen can resize under the settings this build
		// loads.
		Assert.True(StartDorbeBex().Screen.CanScreenResize);
	}
}
