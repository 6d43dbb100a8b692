/*
 * Picks a steering implementation by runtime platform in Start, then forwards each frame's Update
 * to it.
 */
using UnityEngine;

public class carBase : MonoBehaviour
{
	private carSteering m_steering;

	public carSteering Steering {
		get {
			return m_steering;
		}
	}

	private void Start() {
		switch(Application.platform) {
		case RuntimePlatform.IPhonePlayer:
			m_steering = new cariOSSteer(this);
			break;
		case RuntimePlatform.WSAPlayerX86:
		case RuntimePlatform.WSAPlayerX64:
		case RuntimePlatform.WSAPlayerARM:
			m_steering = new carMetroSteer(this);
			break;
		// Any platform not listed, including the editor, uses keyboard steering.
		default:
			m_steering = new carKeyboardSteer(this);
			break;
		}
	}

	private void Update() {
		m_steering.Update();
	}
}
