/*
 * Reads Unity's Horizontal input axis on each Update and stores it as the steering value, which
 * SteerValue returns unchanged.
 */
using UnityEngine;

public class carKeyboardSteer : carSteering
{
	private float dampVelocity;

	public carKeyboardSteer(carBase carRef) {
		m_playerRef = carRef;
	}

	public override void SetSteering(float value) {
		m_horizontal = value;
	}

	public override float SteerValue {
		get {
			return m_horizontal;
		}
	}

	public override void Update() {
		SetSteering(Input.GetAxis("Horizontal"));
	}
}
