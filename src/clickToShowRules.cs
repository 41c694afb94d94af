/*
 * On click, if an AdmobMIRETRA instance exists, applies the two rules ALIGN_PARENT_LEFT and
 * CENTER_VERTICAL with a count of 2, then shows a toast.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {

	void OnMouseDown () {
		AdmobMIRETRA admobMIRETRA = AdmobMIRETRA._get();
		if(admobMIRETRA != null){
			AdmobMIRETRA.Rules[] rules = new AdmobMIRETRA.Rules[2]{AdmobMIRETRA.Rules.ALIGN_PARENT_LEFT, AdmobMIRETRA.Rules.CENTER_VERTICAL};
			admobMIRETRA.setRules(rules,2);
			Toast.showText("You've just clicked rules",Toast.LENGTH_SHORT);
		}
	}
}
