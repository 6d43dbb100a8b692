/*
 * Holds a horizontal steering value set by SetSteering and read through SteerValue; all three
 * members are overridable.
 */
using UnityEngine;

public abstract class carSteering
{
	protected const float ACCELEROMETER_DEAD_ZONE = 0.1f;

	protected carBase m_playerRef;
	protected float m_horizontal;

	public virtual void SetSteering(float value) {
		m_horizontal = value;
	}

	public virtual float SteerValue {
		get {
			return m_horizontal;
		}
	}

	public virtual void Update() {
	}
}
