// Stand-in for the AdmobMIRETRA ad plugin (not the plugin): the banner's called members; it shows no ad and prints one line for each call.
using System;
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	static AdmobMIRETRA vStsene;

	public AdmobMIRETRA() { vStsene = this; }

	// The instance in the scene, or null (a destroyed one equals null).
	public static AdmobMIRETRA _get() => vStsene;
	public static void _showBanner() => Console.WriteLine("AdmobMIRETRA._showBanner");
	public static void _hideBanner() => Console.WriteLine("AdmobMIRETRA._hideBanner");
	public void setMargins(float horizontal, float vertical) => Console.WriteLine($"AdmobMIRETRA.setMargins {horizontal} {vertical}");
	public void setRules(Rules[] rules, int count) => Console.WriteLine($"AdmobMIRETRA.setRules {string.Join(" ", rules)} {count}");
}
