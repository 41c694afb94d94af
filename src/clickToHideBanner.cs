/*
 * A click on this object's collider calls AdmobMIRETRA._hideBanner, then shows a toast.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	
	void OnMouseDown () {
		AdmobMIRETRA._hideBanner();
		Toast.showText("You've just clicked hideBanner",Toast.LENGTH_SHORT);
	}
}
