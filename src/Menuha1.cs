/*
 * Handles menu actions in a level scene: pausing and resuming through Time.timeScale, and
 * restarting or loading scenes after resetting static counters in GoGoBob and save_optimisations.
 * Progress is stored in PlayerPrefs. Start also sets a strong downward gravity and mutes seven
 * shar objects when zvukOn is -1.
 */
using UnityEngine;

public class Menuha1 : MonoBehaviour {

public GameObject menuPausi;
public GameObject menuInterfeisa;
public GameObject menuProigrish;
public GameObject menuViigrash;
public Transform shar1;
public Transform shar2;
public Transform shar3;
public Transform shar4;
public Transform shar11;
public Transform shar22;
public Transform shar33;
 
void Start () {
Physics.gravity = new Vector3 (0, -300.81f, 0);
// timeScale is global and survives scene loads, so Start and each scene change set it back to 1
// after a pause has set it to 0.
Time.timeScale = 1;
if (PlayerPrefs.HasKey ("zvukOn")) {
if (PlayerPrefs.GetInt ("zvukOn") == -1) {
shar1.GetComponent<AudioSource> ().enabled = false;
shar2.GetComponent<AudioSource> ().enabled = false;
shar3.GetComponent<AudioSource> ().enabled = false;
shar4.GetComponent<AudioSource> ().enabled = false;
shar11.GetComponent<AudioSource> ().enabled = false;
shar22.GetComponent<AudioSource> ().enabled = false;
shar33.GetComponent<AudioSource> ().enabled = false;
}
}
	}
	
	public void LoadSceneNomer (int nom) {
		GoGoBob.zvezdochki = 0;
		Time.timeScale = 1;
		save_optimisations.nomerPoint = 0;
		GoGoBob.ostalosHP = 3;
		UnityEngine.SceneManagement.SceneManager.LoadScene (nom);
	}

	public void ViigralUroven () {
		// nomerUrovnaBonus values 0 to 2 set proiden1 to proiden3; any other value saves nothing
		// before scene 0 loads.
		if (bonusLVLosn.nomerUrovnaBonus == 0) {
			PlayerPrefs.SetInt ("proiden1", 1);
		} else if (bonusLVLosn.nomerUrovnaBonus == 1) {
			PlayerPrefs.SetInt ("proiden2", 1);
		} else if (bonusLVLosn.nomerUrovnaBonus == 2) {
			PlayerPrefs.SetInt ("proiden3", 1);
		}
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene (0);
	}

	public void ZapisProidennogoUrovna () {		
		// Keeps proideno as a high-water mark: finishing build index 3 stores 4 unless 4 or more
		// is already stored; a missing key reads as 0.
		if (PlayerPrefs.GetInt ("proideno") < UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + 1) {
			PlayerPrefs.SetInt ("proideno", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + 1);
		}
	}

	public void ZapuskEpicLab () {
		Application.OpenURL ("market://details?id=com.example.mazegame");
	}

	public void PauseOn () {
		Time.timeScale = 0;
		menuPausi.SetActive (true);
		menuInterfeisa.SetActive (false);
	}

	public void PauseOff () {
		Time.timeScale = 1;
		menuPausi.SetActive (false);
		menuInterfeisa.SetActive (true);
	}

	public void RestartLvl () {
		GoGoBob.ostalosHP = 3;
		GoGoBob.zvezdochki = 0;
		save_optimisations.nomerPoint = 0;
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}
}
