public class BASE64
{
	#region Fields
	
	//-------------------------------------
	
	// This is a BASE64 encoded Public Key provided by GooglePlay.
	// Paste your public key here.

	//-------------------------------------

	#endregion

	#region Properties

	public static string Key
	{
		// Returns a fixed placeholder string; no real key is read from anywhere.
		get { return "YOUR_GOOGLE_PLAY_PUBLIC_KEY"; }
	}
	
	#endregion
}
