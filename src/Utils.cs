using System;
using UnityEngine;

/// <summary>
/// Time conversions for the countdown and reloads, and a smooth turn toward a point.
/// </summary>
public static class Utils {
	public static TimeSpan createTimeSpan(float seconds)
	{
		return TimeSpan.FromSeconds (seconds);
	}

	/// <summary>
	/// That many seconds after DateTime's start, so that ToString("mm:ss.f") shows them.
	/// </summary>
	public static DateTime createDateTime(float seconds)
	{
		return new DateTime (createTimeSpan (seconds).Ticks);
	}

	public static float dateTimeToSeconds(DateTime dateTime)
	{
		return (float)new TimeSpan (dateTime.Ticks).TotalSeconds;
	}

	public static void turnAToB3D(Transform a, Vector3 b, float t)
	{
		a.rotation = Quaternion.Slerp (a.rotation, Quaternion.LookRotation (b - a.position, Vector3.up), t);
	}
}
