/*
 * Drives the level map screen: Start reads saved progress from PlayerPrefs to unlock level points,
 * paths and three bonus levels, puts a pulsing ring on the current point and picks which of two
 * map halves to show. OpenBonusUroven either loads bonus scene 23 for a bought level or opens the
 * purchase panel, whose buy action Pokupka spends coins; it must run first because Pokupka reads
 * the nomPokupki it stores. Update slides the map halves after Vpravo or Vlevo and pulses the
 * ring.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class karta : MonoBehaviour {
	public Transform[] tochki;
	public Transform[] dorojki;
	public RectTransform kolco;
	Transform cam;
	public Transform bonusnieUrovni;
	public GameObject panelPokupki;
	public GameObject blackBackground;
	public Button pravBtn;
	public Button levBtn;
	public RectTransform karta1;
	public RectTransform karta2;
	int pravolevo;
	public GameObject loadiing;

	/// <summary>
	/// Count of unlocked level points from the proideno key; the value 23 takes a separate branch
	/// with no current point.
	/// </summary>
	int proideno = 1;
	bool uvelKolco = true;
	float razmerKolca = 1;
	int nomerZagruzki = 1;

	int nomPokupki = 1;

	/// <summary>
	/// Starting at -1 keeps both slide branches in Update idle until Vpravo or Vlevo sets it.
	/// </summary>
	float timeToMap = -1f;
	
	void Start () {
		
		Time.timeScale = 1;
		
		cam = GameObject.Find("Main Camera").transform;

		proideno = PlayerPrefs.GetInt("proideno");

		// Bonus levels unlock at progress above 3, 7 and 11; each shows children 0 and 2, hides
		// child 1 and makes its button clickable.
		if(proideno > 11){
			bonusnieUrovni.GetChild(2).GetChild(0).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(2).GetChild(2).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(2).GetChild(1).gameObject.SetActive(false);
			bonusnieUrovni.GetChild(2).GetComponent<Button>().interactable = true;
		}
		if(proideno > 7){
			bonusnieUrovni.GetChild(1).GetChild(0).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(1).GetChild(2).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(1).GetChild(1).gameObject.SetActive(false);
			bonusnieUrovni.GetChild(1).GetComponent<Button>().interactable = true;
		}
		if(proideno > 3){
			bonusnieUrovni.GetChild(0).GetComponent<Button>().interactable = true;
			bonusnieUrovni.GetChild(0).GetChild(0).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(0).GetChild(2).gameObject.SetActive(true);
			bonusnieUrovni.GetChild(0).GetChild(1).gameObject.SetActive(false);
		}

		// A bought bonus level hides its child 2; a passed one shows child 3.
		if (PlayerPrefs.HasKey("kuplen1")) {
			bonusnieUrovni.GetChild(0).GetChild(2).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("kuplen2")) {
			bonusnieUrovni.GetChild(1).GetChild(2).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("kuplen3")) {
			bonusnieUrovni.GetChild(2).GetChild(2).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("proiden1")) {
			bonusnieUrovni.GetChild(0).GetChild(3).gameObject.SetActive(true);
		}
		if (PlayerPrefs.HasKey("proiden2")) {
			bonusnieUrovni.GetChild(1).GetChild(3).gameObject.SetActive(true);
		}
		if (PlayerPrefs.HasKey("proiden3")) {
			bonusnieUrovni.GetChild(2).GetChild(3).gameObject.SetActive(true);
		}

		// On first launch scene 24 is loaded and firstRaz recorded so this happens once; LoadScene
		// completes later, so the save still runs here.
		if (!PlayerPrefs.HasKey ("firstRaz")) {
			SceneManager.LoadScene (24);
			PlayerPrefs.SetInt ("firstRaz", 1);
			PlayerPrefs.Save ();
		} else {
			blackBackground.SetActive (false);
		}
		// At 23 the loop marks points 0 to 21 done (it acts from i = 1), leaves kolco as assigned,
		// and Update skips the ring pulse.
		if(proideno == 23){
		for(int i = 0;i < proideno; i++){
			if(i > 0 ){
			tochki[i-1].GetChild(0).gameObject.SetActive(true);
			tochki[i-1].GetComponent<Button>().interactable = true;
			dorojki[i-1].gameObject.SetActive(true);
			tochki[i-1].GetChild(1).gameObject.SetActive(false);
			tochki[i-1].GetChild(2).gameObject.SetActive(false);
			tochki[i-1].GetChild(3).gameObject.SetActive(true);
			}
			
		}
		}else{
			// Example: proideno = 5 unlocks points 0 to 4, marks 0 to 3 done with paths 0 to 3
			// shown, and leaves point 4 current.
			for(int i = 0;i < proideno; i++){
			tochki[i].GetChild(0).gameObject.SetActive(true);
			tochki[i].GetChild(1).gameObject.SetActive(true);
			tochki[i].GetChild(2).gameObject.SetActive(false);
			tochki[i].GetComponent<Button>().interactable = true;
			if(i > 0 ){
			dorojki[i-1].gameObject.SetActive(true);
			tochki[i-1].GetChild(1).gameObject.SetActive(false);
			tochki[i-1].GetChild(2).gameObject.SetActive(false);
			tochki[i-1].GetChild(3).gameObject.SetActive(true);
			}
			}
			// The ring sits on the last unlocked point; the clamp maps progress 0, the default for
			// a missing key, to point 0.
			kolco = tochki[Mathf.Clamp(proideno-1, 0 , 120)].GetChild(1).GetComponent<RectTransform>();
		
		}
		
	
			// Beyond 12 a saved choice of 2 snaps both halves into place, a missing choice slides
			// right through Vpravo, and a saved 1 keeps the first half.
			if(proideno > 12){
				if (PlayerPrefs.HasKey ("NomerKarti")) {
					if (PlayerPrefs.GetInt ("NomerKarti") == 2) {
						pravBtn.interactable = false;
						levBtn.interactable = true;
						pravolevo = -1;
						// Setting the timer lets Update hold both halves at their targets and then
						// hide karta1.
						timeToMap = 1.1f;
						karta2.gameObject.SetActive(true);
						PlayerPrefs.SetInt("NomerKarti",2);
						karta1.localPosition = new Vector3 (-1024, 0, 28);
						karta2.localPosition = new Vector3 (0, 0, 28);
					}
				} else {
					Vpravo ();
					PlayerPrefs.SetInt("NomerKarti",2);
				}
			}
	}


	/// <summary>
	/// nom 1 to 3 picks a bonus level priced 60, 70 or 80 coins; a bought one loads scene 23
	/// instead of opening the panel.
	/// </summary>
	public void OpenBonusUroven(int nom){
		panelPokupki.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("coins").ToString();
		panelPokupki.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("coins").ToString();
		nomPokupki = nom;
		// The buy button is re-enabled on each call and disabled only when coins are below the
		// price.
		panelPokupki.transform.GetChild(3).GetComponent<Button>().interactable = true;
		if(nom == 1){
			if (PlayerPrefs.HasKey("kuplen1")) {
				// Static fields on bonusLVLosn carry the choice into the loaded scene.
				bonusLVLosn.nomerUrovnaBonus = 0;
				bonusLVLosn.kolichestvoSharow = 2;
				LoadSceneNomer(23);
			} else {
				panelPokupki.SetActive (true);					//панель покупки открыта
				panelPokupki.transform.GetChild (0).GetComponent<Text> ().text = "60";
				panelPokupki.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "60";
				if (PlayerPrefs.GetInt ("coins") < 60) {

					panelPokupki.transform.GetChild(3).GetComponent<Button>().interactable = false;
				}
			}
		}
		if(nom == 2){
			if (PlayerPrefs.HasKey("kuplen2")) {
				bonusLVLosn.nomerUrovnaBonus = 1;
				bonusLVLosn.kolichestvoSharow = 1;
				LoadSceneNomer(23);
			} else {
				panelPokupki.SetActive (true);
				panelPokupki.transform.GetChild (0).GetComponent<Text> ().text = "70";
				panelPokupki.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "70";
				if (PlayerPrefs.GetInt ("coins") < 70) {

					panelPokupki.transform.GetChild(3).GetComponent<Button>().interactable = false;

				}
			}
		}
		if(nom == 3){
			if (PlayerPrefs.HasKey("kuplen3")) {
				bonusLVLosn.nomerUrovnaBonus = 2;
				bonusLVLosn.kolichestvoSharow = 1;
				LoadSceneNomer(23);
			} else {
				panelPokupki.SetActive (true);
				panelPokupki.transform.GetChild (0).GetComponent<Text> ().text = "80";
				panelPokupki.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "80";
				if (PlayerPrefs.GetInt ("coins") < 80) {

					panelPokupki.transform.GetChild(3).GetComponent<Button>().interactable = false;
				}
			}
		}
	}
	/// <summary>
	/// Spends the price of the level stored by OpenBonusUroven; the coin check lives only in that
	/// method's buy button state, and coins are saved together with the kuplen key.
	/// </summary>
	public void Pokupka(){
		ClosePanelPokupki ();
		if(nomPokupki == 1){
			PlayerPrefs.SetInt ("kuplen1", 1);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 60);
			PlayerPrefs.Save ();
			bonusnieUrovni.GetChild (0).GetChild (2).gameObject.SetActive (false);
		}
		if(nomPokupki == 2){
			PlayerPrefs.SetInt ("kuplen2", 1);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 70);
			PlayerPrefs.Save ();
			bonusnieUrovni.GetChild (1).GetChild (2).gameObject.SetActive (false);
		}
		if(nomPokupki == 3){
			PlayerPrefs.SetInt ("kuplen3", 1);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 80);
			PlayerPrefs.Save ();
			bonusnieUrovni.GetChild (2).GetChild (2).gameObject.SetActive (false);
		}
	}
	public void ClosePanelPokupki(){
		panelPokupki.SetActive(false);
	}
	public void VibiraemUroven(int ur){

	}

	/// <summary>
	/// Shows the loading object and loads after 0.1 s through Invoke, giving it time to be drawn
	/// before the load.
	/// </summary>
	public void LoadSceneNomer(int nom){
		nomerZagruzki = nom;
		loadiing.SetActive(true);
		Invoke("loadde",0.1f);
	}
	void loadde(){
		SceneManager.LoadScene(nomerZagruzki);
	}


	void Update () {
		// Example: after Vpravo sets 1.1, halves move 1000 units per second, so the 1024-unit
		// shift ends in about 1.02 s; for the next 0.2 s the off-screen half is deactivated.
		timeToMap = timeToMap - Time.deltaTime;
		if(timeToMap > 0){
			if(pravolevo == -1){
				karta1.localPosition = Vector3.MoveTowards(karta1.localPosition, new Vector3(-1024,0,28) ,1000 * Time.deltaTime);
				karta2.localPosition = Vector3.MoveTowards(karta2.localPosition, new Vector3(0,0,28) ,1000 * Time.deltaTime);
			}else{
				karta1.localPosition = Vector3.MoveTowards(karta1.localPosition, new Vector3(0,0,28) ,1000 * Time.deltaTime);
				karta2.localPosition = Vector3.MoveTowards(karta2.localPosition, new Vector3(1024,0,28) ,1000 * Time.deltaTime);
			}
		}else if(timeToMap > -0.2f){
			if(pravolevo == -1){
				karta1.gameObject.SetActive(false);
			}else{
				karta2.gameObject.SetActive(false);
			}
		}

		// The ring scale rises and falls at 1 per second between about 1 and 1.6, a cycle of
		// roughly 1.2 s.
		if(proideno < 23){
		if(razmerKolca > 1.6f){
			uvelKolco = false;
		}else  if(razmerKolca < 1f){
			uvelKolco = true;
		}
		if(uvelKolco){
			razmerKolca = razmerKolca + Time.deltaTime;
		}else{
			razmerKolca = razmerKolca - Time.deltaTime;
		}

		kolco.localScale = new Vector3(razmerKolca,razmerKolca,razmerKolca) ;
		}
	}


	/// <summary>
	/// Vpravo and Vlevo activate the target half, swap which arrow is clickable, restart the 1.1 s
	/// slide and store the choice.
	/// </summary>
	public void Vpravo(){
		pravBtn.interactable = false;
		levBtn.interactable = true;
		pravolevo = -1;
		timeToMap = 1.1f;
		karta2.gameObject.SetActive(true);
		PlayerPrefs.SetInt("NomerKarti",2);
	}
	public void Vlevo(){
		pravBtn.interactable = true;
		levBtn.interactable = false;
		pravolevo = 0;
		timeToMap = 1.1f;
		karta1.gameObject.SetActive(true);
		PlayerPrefs.SetInt("NomerKarti",1);
	}
}
