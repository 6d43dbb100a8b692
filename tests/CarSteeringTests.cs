/*
 * Runs the carBase example under keyboard, tilt, gyroscope and Metro settings and collects every
 * value printed after "Steering: " to check the steering each input yields. One further test
 * checks that RRDebugLog writes into Engine.Logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSteeringTests : EngineTest
{
	private static float[] Steering(string aOutput)
	{
		// "Steering: " is 10 characters long, hence Substring(10). The invariant culture makes the
		// parse read a dot as the decimal point.
		return aOutput.Split('\n').Where(l => l.StartsWith("Steering: ")).Select(l => float.Parse(l.Substring(10), System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void KeyboardSteeringFollowsTheHorizontalAxis()
	{
		Assert.Equal(new[] { 0.5f, -1f }, Steering(RunExample("carBase", "Horizontal=0.5", "Horizontal=-1")));
	}

	[Fact]
	public void TiltSteeringAmplifiesBeyondTheDeadZoneAndZeroesInsideIt()
	{
		Engine.Set("Platform", "IPhonePlayer");
		float[] steering = Steering(RunExample("carBase", "Acceleration=0.4,0,0", "Acceleration=0.05,0,0", "Acceleration=-0.5,0,0"));
		Assert.Equal(new[] { 0.4f * CONST.TILT_FACTOR, 0f, -0.5f * CONST.TILT_FACTOR }, steering);
	}

	[Fact]
	public void GyroscopeGravityIsUsedUntilItStopsChangingThenTheAccelerometerForGood()
	{
		string output = RunExample("carBase", "Platform=IPhonePlayer;SupportsGyroscope=true;Gravity=0.3,0,0", "Gravity=0.5,0,0", "Acceleration=-0.6,0,0", "Gravity=0.5,0,0");
		// Each expected value is 1.5 times the x input. 0.3 gives 0.45 and 0.5 gives 0.75. The
		// third frame still reads the unchanged gravity of 0.5. The last frame then takes the
		// acceleration, -0.6 giving -0.9, even though a gravity is set again.
		Assert.Equal(new[] { 0.45f, 0.75f, 0.75f, -0.9f }, Steering(output));
		Assert.Contains("Falling back to accelerometer!", output);
	}

	[Fact]
	public void MetroSteeringTakesTheDeviceControlsValue()
	{
		Assert.Equal(new[] { 0.7f }, Steering(RunExample("carBase", "Platform=WSAPlayerX86;Steering=0.7")));
	}

	[Fact]
	public void DebugLogReachesTheEngineLog()
	{
		RRDebugLog.Log("plain");
		RRDebugLog.LogWarning("careful");
		RRDebugLog.LogError("broken");
		Assert.Equal(new[] { "Log: plain", "Warning: careful", "Error: broken" }, Engine.Logged);
	}
}
