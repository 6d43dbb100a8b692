/*
 * Holds a steering value that changes only through SetSteering, which defers to the base class,
 * because Update reads no input.
 */
using UnityEngine;

public class carMetroSteer : carSteering
{
	private float m_dpadHorizontal;

	public carMetroSteer(carBase carRef) {
		m_playerRef = carRef;
	}

	public override void SetSteering(float value) {
		base.SetSteering (value);
	}

	public override float SteerValue {
		get {
			return m_horizontal;
		}
	}

	public override void Update() {
	}

	private Vector3 getAcceleration() {
		return Input.acceleration;
	}
}
