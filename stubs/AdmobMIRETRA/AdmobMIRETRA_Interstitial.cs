// Stand-in for the AdmobMIRETRA ad plugin (not the plugin): the interstitial's called members; it shows no ad, prints one line for each call and raises OnAdOpened.
using System;
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	static AdmobMIRETRA_Interstitial vStsene;

	public event Action OnAdOpened;

	public AdmobMIRETRA_Interstitial() { vStsene = this; }

	public static AdmobMIRETRA_Interstitial _get() => vStsene;

	public static void _showInterstitial()
	{
		Console.WriteLine("AdmobMIRETRA_Interstitial._showInterstitial");
		Otkrit();
	}

	public static void _showInterstitialImmediately()
	{
		Console.WriteLine("AdmobMIRETRA_Interstitial._showInterstitialImmediately");
		Otkrit();
	}

	static void Otkrit()
	{
		if (vStsene != null && vStsene.OnAdOpened != null) vStsene.OnAdOpened();
	}
}
