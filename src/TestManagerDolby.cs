/*
 * Shows the Dolby service's availability, re-queried on every GUI pass, and a bottom-right Back
 * button to the main menu.
 */
using UnityEngine;
using DorbeBex;

public class TestManagerDolby : MonoBehaviour 
{
	private void OnGUI()
	{
		GUI.Label(new Rect(Screen.width - 200 , 0, 200, 150), "Dolby Available: " + DorbeBexs.GetInstance().Dolby.IsAvailable());
		
		if(GUI.Button(new Rect(Screen.width - 200, Screen.height - 150, 200, 150), "Back"))
		{
			Application.LoadLevel("MainTestScene");
		}
	}
}
