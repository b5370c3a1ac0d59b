// A plain stand-in for the ad service: it shows no ad, and counts and prints each request.
using System;

public class AdManager {
	public static AdManager Instance = new AdManager();
	public int interstitials;

	public void ShowInterstitial() {
		interstitials++;
		Console.WriteLine("interstitial requested");
	}
}
