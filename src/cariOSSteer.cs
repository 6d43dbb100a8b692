/*
 * Turns device tilt into steering. Each Update resets the value and reads a gravity vector from
 * the gyroscope, or from the accelerometer without one. If the x part clears the dead zone, the
 * value is scaled by the tilt factor.
 */
using UnityEngine;

public class cariOSSteer : carSteering
{
	private bool m_gyroEnabled;
	private Vector3 m_lastGyroValue = Vector3.zero;
	private float dampVelocity;
	private float m_prevAccelerationX = 0.0f;

	public cariOSSteer(carBase carRef) {
		m_playerRef = carRef;
		m_gyroEnabled = SystemInfo.supportsGyroscope;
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
		m_horizontal = 0.0f;

		Vector3 acceleration = getAcceleration();

		if(Mathf.Abs(acceleration.x) > ACCELEROMETER_DEAD_ZONE) {
			m_horizontal += acceleration.x;
			// управление усиливает для удобства
			m_horizontal = m_horizontal * CONST.TILT_FACTOR;
		}
	}

	private Vector3 getAcceleration() {
		Vector3 ret = Input.acceleration;
		if(m_gyroEnabled && SystemInfo.supportsGyroscope) {
			ret = Input.gyro.gravity;
			
			Vector3 newMoveDir = ret - m_lastGyroValue;
			// A zero gravity vector, or one equal to the last reading, turns the gyroscope off for
			// good. Later calls then use the accelerometer.
			if(ret.sqrMagnitude <= 0.0f || newMoveDir.sqrMagnitude <= 0.0f) {
				Debug.Log(" Falling back to accelerometer! ");
				m_gyroEnabled = false;
			}
			m_lastGyroValue = ret;
		}
		
		return ret;
	}
}
