/*
 * On click, if an AdmobMIRETRA instance exists, sets margins of 0.3 and 0.3 on it and shows a
 * toast.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

	void OnMouseDown () {
		AdmobMIRETRA admobMIRETRA = AdmobMIRETRA._get();
		if(admobMIRETRA != null){
			admobMIRETRA.setMargins(0.3f,0.3f);
			Toast.showText("You've just clicked margin",Toast.LENGTH_SHORT);
		}
	}
}
