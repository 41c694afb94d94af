/*
 * Runs an intro cutscene on timers in Update: a title fade in the fourth second, a 2-second wait,
 * then an animated laying down of three items, and after the third item a scripted sequence that
 * ends by loading scene 0. Beret shows and Kladet releases the item chosen by nomer_veshi, which
 * Kladet advances; on the third item Kladet sets vstal, which starts the final timeline.
 * Time.timeScale = speedSceni scales every timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class katscena1 : MonoBehaviour {

	public Image blackfone;
	public Text textfone1;
	public Text textfone2;

	/// <summary>
	/// vTitrah counts down from 4; the black overlay and texts fade during its last second.
	/// </summary>
	float vTitrah = 4f;
	float prozr = 1f;

	Animator mag_anim;
	public Transform bob;
	public Animator bobanim;

	public Transform cam;

	bool polojil;
	bool vstal;

	public GameObject effect1;


	public Transform gubka;
	public Transform dinamit;
	public Transform rogi;
	public Transform resunok;


	int nomer_veshi;
	float kladet = 2f;

	public ParticleSystem iskriEF;
	bool odinvzriv = false;

	AudioSource thisSound;
	public AudioClip magic;
	public AudioClip monster;
	public AudioClip hmm;
	bool hm1,hm2;
	
	
	void Start () {
		Time.timeScale = speedSceni;
		mag_anim = GetComponent<Animator>();
		thisSound = transform.GetComponent<AudioSource>();
	}

	/// <summary>
	/// Starting at -2 makes the final timeline wait 2 seconds after vstal before its first stage.
	/// </summary>
	float konechniOtchet = -2;

	public float speedSceni = 1;
	void Update () {
		vTitrah = vTitrah - Time.deltaTime;
		if(vTitrah < 1 && vTitrah > 0){
			mag_anim.enabled = true;
			// Alpha falls 1.1 per second, so from 1 it reaches zero just before vTitrah does.
			prozr = prozr - Time.deltaTime * 1.1f;
			blackfone.color = new Vector4(0,0,0,prozr);
			textfone1.color = new Vector4(0,0,0,prozr);
			textfone2.color = new Vector4(0,0,0,prozr);
		}else if(vTitrah < 0 && kladet > 0){
			kladet = kladet - Time.deltaTime;
		}else if(kladet < 0 && polojil == false){
			effect1.SetActive(true);
			mag_anim.SetBool("kladet",true);
			polojil = true;

			thisSound.pitch = 0.5f;
			thisSound.PlayOneShot(magic, 0.3f);
		}

		// Released items have no parent and sink toward y = 0 at 1 unit per second.
		if(gubka.parent == null){
			gubka.position = Vector3.MoveTowards(gubka.position,new Vector3(gubka.position.x,0,gubka.position.z),1 * Time.deltaTime);
		}
		if(dinamit.parent == null){
			dinamit.position = Vector3.MoveTowards(dinamit.position,new Vector3(dinamit.position.x,0,dinamit.position.z),1 * Time.deltaTime);
		}
		if(rogi.parent == null){
			rogi.position = Vector3.MoveTowards(rogi.position,new Vector3(rogi.position.x,0,rogi.position.z),1 * Time.deltaTime);
		}
		if(vstal == true){
			konechniOtchet = konechniOtchet + Time.deltaTime;
			// Stages are checked from latest to earliest so each time range runs only its own
			// branch; one-shot actions are guarded by hm1, hm2 and odinvzriv.
			if(konechniOtchet > 12.3f){
				print ("zagruzka");
				SceneManager.LoadScene (0);
				this.enabled = false;
			}else if(konechniOtchet > 7.5f){			
				bob.Rotate(0, -40 * Time.deltaTime, 0);




			}else if(konechniOtchet > 6){
				if(hm2 == false){
					cam.GetComponent<Animator>().SetTrigger("karta");
					mag_anim.SetBool("pokaz2",true);
					thisSound.PlayOneShot(hmm, 0.3f);
					hm2 = true;
				}


			}else if(konechniOtchet > 3){
				cam.GetComponent<Animator>().enabled = true;

			}else if(konechniOtchet > 2){
				if(hm1 == false){
					resunok.gameObject.SetActive(true);
					mag_anim.SetBool("pokaz1",true);
					thisSound.PlayOneShot(hmm, 0.3f);
					hm1 = true;
				}



			}else if(konechniOtchet > 0){

				bobanim.SetTrigger("go");

				bob.position = Vector3.MoveTowards(bob.position,new Vector3(bob.position.x,0.5f,bob.position.z),0.5f * Time.deltaTime);
				bob.localScale = Vector3.MoveTowards(bob.localScale,new Vector3(1,1,1),1 * Time.deltaTime);
				if(odinvzriv == false){
					odinvzriv = true;
					thisSound.pitch = 1;
					thisSound.PlayOneShot(monster);
					iskriEF.Play();
				}
			}

		}
		
	}

	/// <summary>
	/// Jumps straight to scene 0 from any point of the cutscene.
	/// </summary>
	public void Skipnut(){
		SceneManager.LoadScene(0);
	}

	public void Beret(){
		if(nomer_veshi == 0){
			gubka.gameObject.SetActive(true);

		}else if(nomer_veshi == 1){
			dinamit.gameObject.SetActive(true);

		}else if(nomer_veshi == 2){
			rogi.gameObject.SetActive(true);

		}
	}

	public void Kladet(){
		// Incrementing first means the first call releases gubka, the item Beret showed at index
		// 0.
		nomer_veshi ++;
		
		if(nomer_veshi == 1){
			gubka.parent = null;
			

		}else if(nomer_veshi == 2){
			dinamit.parent = null;
			

		}else if(nomer_veshi == 3){
			rogi.parent = null ;
			
			
			
			mag_anim.SetBool("kladet",false);

			vstal = true;

		}
	}


}
