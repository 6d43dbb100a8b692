/*
 * Runs the TestEntry example through Program.Run and checks its output for the menu buttons, the
 * unsupported-platform messages and the Facebook and Dolby scenes. The Dolby test also starts
 * DorbeBexs directly and inspects Engine.s_objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DorbeBexSceneTests : EngineTest
{
	[Fact]
	public void MenuOffersEveryPlugInAndMarksTheUnsupportedOnes()
	{
		string output = RunExample("TestEntry", "", "", "Twitter", "Local Notification", "Mail");
		Assert.Contains("Log: Application.LoadLevel: MainTestScene", output);
		foreach (string button in new[] { "Facebook", "Twitter (Not Supported)", "Mail", "Game Network", "IAP", "Dolby", "Local Notification (Not Supported)", "Push Notification" })
			Assert.Contains("Button: " + button + "\n", output);
		// A click matches only the first line of a button's text, trimmed, while the drawn label
		// joins the lines. Clicking "Twitter" and "Local Notification" therefore reaches the two
		// Not Supported buttons, and each must log the message once.
		Assert.Equal(2, output.Split('\n').Count(l => l == "Log: Not supported on this platform."));
		Assert.Contains("Log: Application.LoadLevel: MailTestScene", output);
	}

	[Fact]
	public void FacebookScenePostsAfterLoggingInAndReportsTheResult()
	{
		string output = RunExample("TestEntry", "", "", "Facebook", "Initialize", "Share Post", "", "", "", "Share Image Post", "Back", "");
		int login = output.IndexOf("Log: FacebookAndroid: login with email");
		int dialog = output.IndexOf("Log: FacebookAndroid: share dialog link=http://www.studio.example, name=Sample Studio, picture=http://en.studio.example/wp-content/uploads/2011/10/aboutus_300.jpg, caption=Test Image, description=Test Message");
		// The login line must be present and must come no later than the share dialog line.
		Assert.InRange(login, 0, dialog);
		Assert.Contains("Log: Facebook post successful.", output.Substring(dialog));
		Assert.Contains("Error: Error: RRFacebookAndroid.ShareImagePost is not supported on this platform.", output);
		// After Back, the last level loaded must be MainTestScene again.
		Assert.EndsWith("Log: Application.LoadLevel: MainTestScene", output.Split('\n').Last(l => l.Contains("LoadLevel")));
	}

	[Fact]
	public void DolbySceneShowsAvailabilityAndTheModuleStartsDolby()
	{
		// Dolby must be reported present before the singleton starts, so that the module creates
		// the _Dolby object with a DolbyManager on it.
		DolbyBinding.deviceHasDolby = true;
		DorbeBex.DorbeBexs.GetInstance();
		Frames(1);
		Assert.True(Logged("Log: DolbyBinding: Dolby audio processing initialized"));
		Assert.Contains(Engine.s_objects, o => o.name == "_Dolby" && o.m_components.OfType<DolbyManager>().Any());
		Assert.Contains("Label: Dolby Available: True", RunExample("TestEntry", "", "", "Dolby", ""));
	}
}
