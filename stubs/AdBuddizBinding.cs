// Stand-in for the AdBuddiz ad service (not rebuilt): an ad that is asked for is only logged.
using UnityEngine;

public static class AdBuddizBinding
{
	public static void ShowAd()
	{
		Debug.Log("AdBuddiz stand-in: an ad was asked for");
	}
}
