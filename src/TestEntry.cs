/*
 * On start, immediately switches to the main test menu scene.
 */
using UnityEngine;

public class TestEntry : MonoBehaviour 
{
	private void Start() 
	{
		Application.LoadLevel("MainTestScene");
	}
}
