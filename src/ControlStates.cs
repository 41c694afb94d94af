/*
 * Runs the menu and level flow as a numbered state machine kept in sost. Update watches for the
 * camera reaching its target point and runs the start countdown, which moves sost forward.
 * OneShotSost applies a state's entry actions once, in the frame sost changes. Other scripts jump
 * states through SmenaSost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlStates : MonoBehaviour {
public GameObject menu1;
public GameObject menu2;
public GameObject menu3;
CamposScript camposscript;
SmenaUrovna smenaurovna;
rotation rota;
public Transform cam;
public Transform poscam1, poscam2, poscam3;
public Text tex;
[Space(10)]
public int sost = 1;
int oldsost = 1;
float otschet = 6;
bool posleOtscheta;
public GameObject sonce;
public GameObject richag;
public GameObject menuVerh;
public float timeLevel;

void Start () {
		camposscript = transform.GetComponent<CamposScript>();
		smenaurovna = transform.GetComponent<SmenaUrovna> ();
		rota = transform.GetComponent<rotation> ();
		menu1.SetActive (true);
		// Narrower screens get a wider field of view: 4:3 (1.33) gives 71, 16:10 (1.6) gives 65,
		// and 16:9 (1.78) keeps the camera's own value.
		float asp = (float)Screen.width / Screen.height;
		if (asp < 1.4f) {
			cam.GetComponent<Camera> ().fieldOfView = 71;
		} else if (asp < 1.65f) {
			cam.GetComponent<Camera> ().fieldOfView = 65;
		}
	}
	
	void Update () {
		if (sost == 1) {

		} else if (sost == 2) {
			// States 2, 4 and 6 wait for the animated camera to come within 0.01 of a target
			// point; state 6 returns to 3 the same way state 2 does.
			if (Vector3.Distance (cam.position, poscam2.position) < 0.01f) {
				sost = 3;
			}
		} else if (sost == 3) {

		} else if (sost == 4) {
			if (Vector3.Distance (cam.position, poscam3.position) < 0.01f) {
				sost = 5;
			}
		} else if (sost == 5) {
			if (otschet > 0) {
				otschet -= Time.deltaTime;
				// otschet restarts at 6 and is truncated, so the text shows 5 down to 1, then "Go"
				// for the last second, when both animators stop and the top menu hides.
				int chisln = (int)otschet;
				chisln = Mathf.Clamp (chisln, 0, 5);
				if (chisln == 0) {
					tex.text = "Go";
					cam.GetComponent<Animator> ().enabled = false;
					richag.GetComponent<Animator> ().enabled = false;
					menuVerh.SetActive (false);
				} else {
					tex.text = chisln.ToString ();
				}
				posleOtscheta = true;
			} else {
				// posleOtscheta makes the first frame after the countdown show menu3 and hide the
				// text once; from then on timeLevel counts the level's time.
				if (posleOtscheta == true) {
					menu3.SetActive (true);
					tex.gameObject.SetActive (false);
					posleOtscheta = false;
				}
				timeLevel += Time.deltaTime;
			}
		} else if (sost == 6) {
			if (Vector3.Distance (cam.position, poscam2.position) < 0.01f) {
				sost = 3;
			}
		}
		// Inside OneShotSost, oldsost still holds the previous state, which state 3 uses to tell
		// whether it was reached from state 6.
		if (oldsost != sost) {
			OneShotSost ();
		}
		oldsost = sost;
	}
	
	void OneShotSost () {
		if (sost == 1) {
			sonce.SetActive (true);
			menu1.SetActive (true);
			menu2.SetActive (false);
			camposscript.GoPos (0);
		} else if (sost == 2) {
			menu1.SetActive (false);
			camposscript.GoPos (1);
			smenaurovna.enabled = true;
		} else if (sost == 3) {
			menu2.SetActive (true);
			smenaurovna.enabled = true;
			if (oldsost == 6) {
				smenaurovna.Zakancivaem2 ();
			}
			transform.GetComponent<Menuska> ().LoadSaveLevels ();
		} else if (sost == 4) {
			camposscript.GoPos (2);
			menu2.SetActive (false);
			smenaurovna.Nachinaem ();
		} else if (sost == 5) {
			timeLevel = 0;
			smenaurovna.VklSpawn (true);
			smenaurovna.enabled = false;
			tex.gameObject.SetActive (true);
			otschet = 6;
			sonce.SetActive (false);
		} else if (sost == 6) {
			smenaurovna.VklSpawn (false);
			cam.GetComponent<Animator> ().enabled = true;
			richag.GetComponent<Animator> ().enabled = true;
			menuVerh.SetActive (true);
			camposscript.GoPos (1);
			menu3.SetActive (false);
			smenaurovna.Zakanchivaem ();
			rota.Razreshenie (false);
			GetComponent<Menuska> ().NextLevelAfterFinish ();
		}
	}
	
	public void SmenaSost (int so) {
		sost = so;
	}
}
