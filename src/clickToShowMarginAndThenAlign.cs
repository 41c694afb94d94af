/*
 * On click, if an AdmobMIRETRA instance exists, sets margins of 0.1 and 0, then applies a single
 * ALIGN_PARENT_BOTTOM rule whose count argument matches the array length.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

	void OnMouseDown () {
		AdmobMIRETRA admobMIRETRA = AdmobMIRETRA._get();
		if(admobMIRETRA != null){
			admobMIRETRA.setMargins(0.1f,0f);
			AdmobMIRETRA.Rules[] rules = new AdmobMIRETRA.Rules[1]{AdmobMIRETRA.Rules.ALIGN_PARENT_BOTTOM};
			admobMIRETRA.setRules(rules,1);
			Toast.showText("You've just clicked margin&align",Toast.LENGTH_SHORT);
		}
	}
}
