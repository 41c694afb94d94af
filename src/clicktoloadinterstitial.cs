/*
 * Start subscribes a toast handler to OnAdOpened when an interstitial instance exists; a click
 * calls _showInterstitialImmediately even if no instance was found.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

    void Start()
    {
		AdmobMIRETRA_Interstitial admobMIRETRA_Interstitial = AdmobMIRETRA_Interstitial._get();
		if(admobMIRETRA_Interstitial != null)
		{
			admobMIRETRA_Interstitial.OnAdOpened += callThisMethodWhenAdOpened;
		}
			
    }
	
	void OnMouseDown () {
		AdmobMIRETRA_Interstitial._showInterstitialImmediately();
	}
	
	void callThisMethodWhenAdOpened()
	{
		Toast.showText("this text show when AdOpened",Toast.LENGTH_LONG);
	}
}
