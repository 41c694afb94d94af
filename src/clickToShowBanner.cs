/*
 * A click on this object's collider calls AdmobMIRETRA._showBanner, then shows a toast.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

	
	void OnMouseDown () {
		AdmobMIRETRA._showBanner();
		Toast.showText("You've just clicked showBanner",Toast.LENGTH_SHORT);
	}
}
