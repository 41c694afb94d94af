/*
 * Controls a player character that moves along the world X axis, jumps, shoots star projectiles,
 * collects pickups, fights enemies and keeps the HUD in step. Start finds UI objects by name,
 * wires the on-screen A and B buttons to Prigaet and Stralyaet, and redraws the life icons. Update
 * then uses keyboard and mouse input in the editor and touch input elsewhere. Both input paths
 * share the ground check, X movement, camera follow, turning and the upward hit check in
 * Razbivaet. OnTriggerEnter dispatches trigger contacts by tag to pickups, enemy kills, damage,
 * checkpoints and moving platforms. Lives, coins, star ammo and the explosion flag are static, so
 * they outlast this object when MinusJizn destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GoGoBob : MonoBehaviour
{

	Rigidbody rigid;
	Vector3 moveDirection = Vector3.right;
	Transform iCamera;
	Animator animat;
	/// <summary>
	/// Target yaw in degrees that the body eases toward: 90 when facing right, 270 when facing
	/// left.
	/// </summary>
	float rotete = 90;
	float floatbeg;
    Transform luch;
	/// <summary>
	/// Forward tilt around X in degrees. It is set to minus ten times the absolute walk axis, so a
	/// full axis of 1 or -1 gives -10, and it keeps its last value inside the 0.1 dead zone.
	/// </summary>
	float otklon;
	public Transform snarad_zvezda;
	public Transform zvezdaPos;
	bool nachaloBega;
	bool vPolete;
	/// <summary>
	/// Static, so the remaining lives survive this object's destruction and are read again by the
	/// MinusJizn(0, false) call in the next Start. Valid display range is 0 to 3.
	/// </summary>
	public static int ostalosHP = 3;
	public LayerMask maska;
	public LayerMask maska_vpered;
	public LayerMask maska_vpered_reverse;
	public LayerMask noBonus;
	AudioSource audioSo;
	public AudioClip jumpe;
	public AudioClip piupiu;
	public AudioClip monetkaPik;
	public AudioClip zvezdaPik;
	public AudioClip burgerPik;
	public AudioClip kamenHit;
	public AudioClip boxHit;
	public AudioClip naVragaHit;
	public AudioClip vzrivHit;
	public AudioClip vzrivRiverse;
	public AudioClip padenieZv;
	public AudioClip finishZvuk;
	Transform kit;
	public Transform vzriv;
	public Transform vzriv2;
	public ParticleSystem effectPrijka;
	GameObject menuViigral;
	GameObject menuProigral;
	GameObject menuInterfeis;
	GameObject jizn1;
	GameObject jizn2;
	GameObject jizn3;
	float axisHodbi;
	/// <summary>
	/// Distance the camera leads the player in the facing direction; Start lowers it to 1 when an
	/// object named "koleso" exists in the scene.
	/// </summary>
	float posCamToPers = 3;
	/// <summary>
	/// Touch direction for the current frame: 1 right, -1 left, 0 when no arrow is held, which lets
	/// axisHodbi ease back to zero.
	/// </summary>
	int napravlenie;
	/// <summary>
	/// Jumps used since last touching ground; both jump paths allow a jump only while it is below
	/// 2, giving one ground jump plus one air jump.
	/// </summary>
	int dvaprijka;
	/// <summary>
	/// Set when a life is lost with an explosion; MinusJizn(0, false) in the next Start uses it to
	/// play the reverse explosion effect.
	/// </summary>
	static bool vzorvalsaLi;
	public static int coins;
	Text coins1;
	Text coins2;
	Text finCoin1;
	Text finCoin2;
	Image be;
	/// <summary>
	/// Star ammo, kept in 0..3 by the clamps in Stralyaet and OnTriggerEnter; the B button's alpha
	/// shows it.
	/// </summary>
	public static int zvezdochki;
	bool zemlya = true;

	/// <summary>
	/// Current camera X offset from the player, eased toward plus or minus posCamToPers by the
	/// turning methods.
	/// </summary>
	float camPosX = 3;

	/// <summary>
	/// Facing flag used to pick the projectile's yaw: 0 when true, 180 when false.
	/// </summary>
	bool right = true;

	/// <summary>
	/// Countdown in seconds started at 0.1 by the first jump; the touch path resets the jump count
	/// on ground only after it drops below zero.
	/// </summary>
	float vPrijke = 0.1f;


    void Start()
    {




		// With a "koleso" object present, the camera lead shrinks from 3 to 1.
		if(null != GameObject.Find("koleso"))
		{
			posCamToPers = 1;
		}



		// Coins load from the saved "coins" key and overwrite whatever the static counter held
		// before.
		coins = PlayerPrefs.GetInt("coins");
		coins1 = GameObject.Find("coins").transform.GetChild(0).GetComponent<Text>();
		coins2 = GameObject.Find("coins").transform.GetChild(1).GetComponent<Text>();

		coins1.text = coins.ToString();
		coins2.text = coins.ToString();

		finCoin1 = GameObject.Find("Vig1").transform.GetComponent<Text>();
		finCoin2 = GameObject.Find("Vig2").transform.GetComponent<Text>();

		be = GameObject.Find("B").transform.GetComponent<Image>();

		// Runs only after be is assigned, because it sets be's color.
		SmenaCvetaZvezdi();



		jizn1 = GameObject.Find("Jizni").transform.GetChild(0).gameObject;
		jizn2 = GameObject.Find("Jizni").transform.GetChild(1).gameObject;
		jizn3 = GameObject.Find("Jizni").transform.GetChild(2).gameObject;

		menuViigral = GameObject.Find("viigrash");
		menuProigral = GameObject.Find("proigrish");
		menuInterfeis = GameObject.Find("interface");
		menuViigral.SetActive(false);
		menuProigral.SetActive(false);


		// Both buttons fire on PointerDown, so the action happens as soon as the finger touches,
		// not on release.
		EventTrigger trigger = GameObject.Find("A").transform.GetComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry();

		
		
		
		entry.eventID =  EventTriggerType.PointerDown;
		
		entry.callback.AddListener((data) => {Prigaet (); });
		
		trigger.triggers.Add(entry);

		EventTrigger trigger2 = GameObject.Find("B").transform.GetComponent<EventTrigger>();
		EventTrigger.Entry entry2 = new EventTrigger.Entry();
		
		
		
		
		entry2.eventID =  EventTriggerType.PointerDown;
		
		entry2.callback.AddListener((data) => {Stralyaet (); });
		
		trigger2.triggers.Add(entry2);



		luch = transform.GetChild(0);
		rigid = GetComponent<Rigidbody>();

		//координаты
		iCamera = GameObject.Find ("Main Camera").transform;

		audioSo = iCamera.GetComponent<AudioSource>();

		animat = GetComponent<Animator> ();

		// With 0 the life count is unchanged; the call redraws the life icons and, after an
		// explosion death with 1 or 2 lives left, plays the reverse explosion.
		MinusJizn (0, false);
    }

  

	void Update()
	{


		// Mouse and keyboard control runs only inside the editor; every built player uses the
		// touch path.
		if(Application.isEditor)
		{
            Upravlenie_PC();

		}
		else
		{
                Upravlenie_Android();

			
		}

		// Falling below Y = -9 costs a life without an explosion effect.
		if (transform.position.y < -9) 
		{
			
			MinusJizn(-1, false);

			audioSo.PlayOneShot(padenieZv);

			// Cleared so a death by falling is not followed by the reverse explosion in the next
			// Start.
			vzorvalsaLi = false;


			// Random.Range with int bounds excludes the upper bound, so it returns 0 or 1 and the
			// interstitial shows about half the time.
			if(Random.Range(0,2) == 1)
			{
				
				AdmobMIRETRA_Interstitial._showInterstitial();
			
			}




		}

	}



	void Upravlenie_PC()
	{

				RaycastHit hit;
				
				// Ground check: a 0.6 unit ray straight down from the first child, limited to the
				// noBonus layers.
				if (Physics.Raycast (luch.position, -Vector3.up, out hit, 0.6f, noBonus)) {
						animat.SetBool ("zemlya", true);
						vPolete = false;
                dvaprijka = 0;

				} else {
						animat.SetBool ("zemlya", false);
						vPolete = true;
				}
				
				
		// A 0.6 unit ray on maska_vpered_reverse blocks movement only toward a wall in the pressed
		// direction; moving away from it still works.
		if (Physics.Raycast (luch.position, Vector3.right, out hit, 0.6f, maska_vpered_reverse) && Input.GetAxis ("Horizontal") > 0) {
		} else if (Physics.Raycast (luch.position, -Vector3.right, out hit, 0.6f, maska_vpered_reverse) && Input.GetAxis ("Horizontal") < 0) {
		} else {
			
			// Position is written directly rather than through velocity: at full axis the player
			// moves 4 units per second.
			rigid.position = new Vector3 (rigid.position.x + Input.GetAxis ("Horizontal") * Time.deltaTime * 4, rigid.position.y, rigid.position.z);
		}
				
				
				if (Input.GetMouseButtonDown (0) && dvaprijka<2) {
						
                // A falling body stops completely before the jump, and a rising one keeps half its
                // upward speed, so the impulse of 9.5 is not cancelled by a fall. Horizontal
                // velocity is always zeroed here.
                if(rigid.velocity.y < 0)
                {

                    rigid.velocity = new Vector3(0, 0, 0);
                }else
                {
                    rigid.velocity = new Vector3(0, rigid.velocity.y/2, 0);
                }
                
                
						animat.SetTrigger ("vzmah");
                effectPrijka.Play();
                audioSo.PlayOneShot (jumpe);
						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);
						
						dvaprijka++;
				}
				
				// Unlike Stralyaet, the right mouse button fires without checking or spending star
				// ammo.
				if (Input.GetMouseButtonDown (1)) {
						animat.SetTrigger ("piu");
						if (right) {
								Transform zvezda= Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (new Vector3 (0, 0, 5)));
            
								// Each projectile is destroyed 2 seconds after it spawns.
								Destroy (zvezda.gameObject, 2.0f);

						} else {
								Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (new Vector3 (0, 180, 5)));
								Destroy (zvezda.gameObject, 2.0f);

						}
						audioSo.PlayOneShot (piupiu);
				}
				

				//положение камеры
				iCamera.position = new Vector3 (transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);
				
				Povorot ();
				Razbivaet ();

    }



/// <summary>
/// Reads up to two touches and turns hits on colliders named "&gt;" or "&lt;" into a smoothed walk
/// axis. The rest of the method mirrors Upravlenie_PC, using axisHodbi in place of the Horizontal
/// input axis.
/// </summary>
void Upravlenie_Android()
{

        if (Input.touchCount > 0)
        {
            // The second touch is handled before the first. A first touch that hits a non-arrow
            // collider then resets napravlenie to 0, and a first touch whose ray hits nothing
            // keeps the second touch's result.
            if (Input.touchCount > 1)
            {
                RaycastHit hit;
                // Rays reach only 3 units from the camera, so the arrow colliders must sit close
                // in front of it.
                Ray ray2 = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
                if (Physics.Raycast(ray2, out hit, 3f))
                {

                    if (hit.collider.name == ">" || hit.collider.name == "<")
                    {
                        if (hit.collider.name == ">")
                        {
                            najatoPravo();
                        }
                        else
                        {
                            najatoLevo();
                        }
                    }
                    else
                    {
                        napravlenie = 0;
                    }
                }
            }
            else
            {
                napravlenie = 0;
            }


            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit2;
            if (Physics.Raycast(ray, out hit2, 3f))
            {

                if (hit2.collider.name == ">" || hit2.collider.name == "<")
                {
                    if (hit2.collider.name == ">")
                    {
                        najatoPravo();
                    }
                    else
                    {
                        najatoLevo();
                    }
                }
                else
                {
                    napravlenie = 0;
                }
            }



        }
        else
        {

            napravlenie = 0;


        }


        if (napravlenie == 0)
        {

            // Without an arrow held, the axis eases to zero at 5 per second: from 1 it stops after
            // 0.2 seconds.
            axisHodbi = Mathf.MoveTowards(axisHodbi, 0, 5f * Time.deltaTime);
        }





        RaycastHit hit3;

        if (Physics.Raycast(luch.position, -Vector3.up, out hit3, 0.6f, noBonus))
        {
            animat.SetBool("zemlya", true);
            vPolete = false;
            // The ray still hits the ground just after take-off, so the count resets only once 0.1
            // s have passed since the first jump; otherwise the second jump would reset it and
            // allow endless jumps.
            if (vPrijke < 0)
            {
                dvaprijka = 0;
            }

        }
        else
        {
            animat.SetBool("zemlya", false);
            vPolete = true;
        }

        // Decreases every frame, even on the ground, so it is normally negative until the next
        // first jump sets it to 0.1.
        vPrijke -= Time.deltaTime;



        if (Physics.Raycast(luch.position, Vector3.right, out hit3, 0.6f, maska_vpered_reverse) && axisHodbi > 0)
        {
        }
        else if (Physics.Raycast(luch.position, -Vector3.right, out hit3, 0.6f, maska_vpered_reverse) && axisHodbi < 0)
        {
        }
        else
        {

            rigid.position = new Vector3(rigid.position.x + axisHodbi * Time.deltaTime * 4, rigid.position.y, rigid.position.z);
        }




        //положение камеры
        iCamera.position = new Vector3(transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);

        PovorotAndro();
        Razbivaet();


}



	void najatoPravo()
	{
		napravlenie = 1;
		// Steps axisHodbi toward 1 at 5 per second, so a held right arrow reaches full speed from
		// rest in 0.2 s.
		axisHodbi = Mathf.MoveTowards (axisHodbi, napravlenie, 5f * Time.deltaTime);
	}
	void najatoLevo()
	{
		napravlenie = -1;
		axisHodbi = Mathf.MoveTowards (axisHodbi, napravlenie, 5f * Time.deltaTime);
	}



	/// <summary>
	/// Called from the A button's PointerDown. The first jump also starts the vPrijke countdown
	/// used by the touch ground check.
	/// </summary>
	public void Prigaet()
	{

if (dvaprijka < 2) {
		if (dvaprijka == 0)
						vPrijke = 0.1f;




		dvaprijka++;

                if(rigid.velocity.y < 0)
                {

                    rigid.velocity = new Vector3(0, 0, 0);
                }else
                {
                    rigid.velocity = new Vector3(0, rigid.velocity.y/2, 0);
                }
                    animat.SetTrigger ("vzmah");
			audioSo.PlayOneShot (jumpe);
	
						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);
		      effectPrijka.Play ();

		}



	}


	public void Stralyaet()
	{
				// Shooting needs at least one star, and each shot spends one and updates the B
				// button's alpha.
				if (zvezdochki > 0) {

				zvezdochki = Mathf.Clamp(zvezdochki-1, 0 , 3);

				SmenaCvetaZvezdi();
		

				animat.SetTrigger ("piu");
				if (right) {
						Transform zvezda= Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (new Vector3 (0, 0, 5)));
            
						Destroy (zvezda.gameObject, 2.0f);

				} else {
						Transform zvezda = Instantiate (snarad_zvezda, zvezdaPos.position, Quaternion.Euler (new Vector3 (0, 180, 5)));
						Destroy (zvezda.gameObject, 2.0f);

				}
				audioSo.PlayOneShot (piupiu);
				}
	



	}


	void PovorotAndro(){

		// Above a 0.1 dead zone the hero turns right and the camera leads to the right; below -0.1
		// it mirrors both. In between, facing, tilt and camera target keep their last values.
		if (axisHodbi > 0.1f) {
			

			rotete = 90;
			camPosX = Mathf.Lerp(camPosX, posCamToPers, 1f * Time.deltaTime);
			
			
			otklon = -axisHodbi * 10;
			
			right = true;

		} else if (axisHodbi < -0.1f) {
			
			
			
			
			
			rotete = 270;
			camPosX = Mathf.Lerp(camPosX, -posCamToPers, 1f * Time.deltaTime);
			
			
			otklon = axisHodbi * 10;
			
			right = false;
		}



		
		// The animator's "beg" speed is the absolute axis, so walking left and right drives the
		// same run blend.
		floatbeg = axisHodbi;
		
		if (floatbeg < 0) {
			floatbeg = floatbeg * -1;
		}
		
		animat.SetFloat ("beg", floatbeg);
		
		
		// Yaw eases toward rotete by 5 * deltaTime of the gap per frame while tilt is applied at
		// once; Z rotation is always zero.
		transform.eulerAngles = new Vector3 (otklon, Mathf.Lerp (transform.eulerAngles.y, rotete, 5f * Time.deltaTime), 0);



	}

	/// <summary>
	/// Keyboard version of PovorotAndro, reading the Horizontal input axis instead of axisHodbi.
	/// </summary>
	void Povorot()
		{
				if (Input.GetAxis ("Horizontal") > 0.1f) {
			
		
						rotete = 90;
				camPosX = Mathf.Lerp(camPosX, posCamToPers, 1f * Time.deltaTime);
						
						
						otklon = -Input.GetAxis ("Horizontal") * 10;
						
						right = true;
				} else if (Input.GetAxis ("Horizontal") < -0.1f) {
						
						
	
			
			
						rotete = 270;
				camPosX = Mathf.Lerp(camPosX, -posCamToPers, 1f * Time.deltaTime);
						
						
						otklon = Input.GetAxis ("Horizontal") * 10;
						
						right = false;
				}
				
				
				
				floatbeg = Input.GetAxis ("Horizontal");
		
				if (floatbeg < 0) {
						floatbeg = floatbeg * -1;
				}
				
				animat.SetFloat ("beg", floatbeg);
				
				
				transform.eulerAngles = new Vector3 (otklon, Mathf.Lerp (transform.eulerAngles.y, rotete, 5f * Time.deltaTime), 0);

		}

		



		/// <summary>
		/// Star ammo shows as the B button's alpha: 0 stars about 0.23, 1 about 0.63, 2 about 0.73
		/// and 3 about 0.83. Other counts leave the color unchanged.
		/// </summary>
		void SmenaCvetaZvezdi()
		{
			if (zvezdochki == 0) {
				be.color = new Color (0.9254f, 0.9254f, 0.9254f, 0.2274f);
			} else if (zvezdochki == 1) {
				be.color = new Color (0.9254f, 0.9254f, 0.9254f, 0.6274f);
			} else if (zvezdochki == 2) {
				be.color = new Color (0.9254f, 0.9254f, 0.9254f, 0.7274f);
			} else if (zvezdochki == 3) {
				be.color = new Color (0.9254f, 0.9254f, 0.9254f, 0.8274f);
			}
			
		
		}




	/// <summary>
	/// While airborne, a 1.2 unit ray up with no layer mask checks for a stone or box overhead. A
	/// hit enables that object's script, cancels upward speed and kills an enemy standing above.
	/// </summary>
	void Razbivaet()
	{
				RaycastHit hit;
				
				
				if (vPolete && Physics.Raycast (luch.position, Vector3.up, out hit, 1.2f)) {
						
						if (hit.transform.tag == "kamen") {
								hit.transform.GetComponent<kamenuka> ().enabled = true;
                rigid.velocity = new Vector3 (rigid.velocity.x, 0, 0);
								SmertRibiNaKamne ();
				audioSo.PlayOneShot(kamenHit);
						} else if (hit.transform.tag == "korobka") {
								hit.transform.GetComponent<korobka> ().enabled = true;
                rigid.velocity = new Vector3 (rigid.velocity.x, 0, 0);
								SmertRibiNaKamne ();
				audioSo.PlayOneShot(boxHit);
						}

				}
				
				
		}
	
	
		/// <summary>
		/// Casts 2.5 units up on maska for an enemy standing on the struck block.
		/// RaycastHit.transform gives the rigidbody's transform when the collider belongs to one,
		/// so the enemy scripts are read straight from it.
		/// </summary>
		void SmertRibiNaKamne()
		{
				RaycastHit hit;
				
				
			if (Physics.Raycast(luch.position , Vector3.up, out hit, 2.5f,maska)) {
			print(hit.transform.name);
			
			
						if (hit.collider.tag == "ul_shipi") {
								
								hit.transform.GetComponent<ulitka> ().Smert ();
								// For a snail, child 2 of its first child is destroyed, and the
								// body spins and is removed after 3 seconds.
								Destroy (hit.transform.GetChild (0).GetChild (2).gameObject);
								hit.transform.GetComponent<Rigidbody> ().AddTorque (60, 0, 0, ForceMode.Impulse);
								Destroy (hit.transform.gameObject, 3f);
						}
						if (hit.collider.tag == "riba_konec" || hit.collider.tag == "riba_zubi") {
								
								hit.transform.GetComponent<Rigidbody> ().AddTorque (30, 0, 0, ForceMode.Impulse);
								hit.transform.GetComponent<riba1> ().Smert ();
						}





				}
				
		}
	
	

	
	
	
	/// <summary>
	/// Handles each contact by tag; only the first matching branch runs. Enemy parts are child
	/// colliders, so the code climbs a fixed number of parents to reach the enemy's root scripts
	/// and rigidbody.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{


		if (other.tag == "coin") {
						Destroy (other.gameObject);

			audioSo.PlayOneShot (monetkaPik);
			// Both coin labels show the same number.
			coins ++;
						coins1.text = coins.ToString ();
			coins2.text = coins.ToString ();
				} else if (other.tag == "zvezda") {
						zvezdochki = Mathf.Clamp (zvezdochki + 1, 0, 3);
			SmenaCvetaZvezdi();
						Destroy (other.gameObject);

			audioSo.PlayOneShot (zvezdaPik);
				} else if (other.tag == "burger") {
						// Burger restores one life up to 3. Only the 2 and 3 icon states are
						// redrawn, since after Mathf.Clamp(x + 1, 0, 3) the count is at least 1.
						ostalosHP = Mathf.Clamp (ostalosHP + 1, 0, 3);
						if (ostalosHP == 2) {
			
								jizn1.SetActive(true);
								jizn2.SetActive(true);
								jizn3.SetActive(false);
						} else if (ostalosHP > 2) {
			
								jizn1.SetActive(true);
								jizn2.SetActive(true);
								jizn3.SetActive(true);
						}

						Destroy (other.gameObject);




			audioSo.PlayOneShot (burgerPik);



				} else if (other.tag == "ul_pancer") {
						
			
						// Retagging the shell makes the next contact go through the "ul_vdome"
						// branch and finish the snail instead of killing it again.
						other.transform.tag = "ul_vdome";
			
						other.transform.parent.parent.GetComponent<ulitka> ().Smert ();



						// Stomp bounce: the same 9.5 upward impulse as a jump, without resetting
						// the jump count.
						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);
						
				audioSo.PlayOneShot (naVragaHit);
						
				} else if (other.tag == "ul_shipi") {
						
						
						
						MinusJizn (-1, true);
				} else if (other.tag == "ul_vdome") {
						
						other.tag = "Untagged";
						
						// Unity defers Destroy to the end of the frame, so other.transform.parent
						// is still valid on the following lines.
						Destroy (other.transform.gameObject);
						
						other.transform.parent.parent.GetComponent<Rigidbody> ().AddTorque (60, 0, 0, ForceMode.Impulse);
						Destroy (other.transform.parent.parent.gameObject, 2f);
			

				audioSo.PlayOneShot (naVragaHit);
						
				} else if (other.tag == "riba_konec") {
						other.transform.parent.parent.GetComponent<Rigidbody> ().AddTorque (30, 0, 0, ForceMode.Impulse);
						other.transform.parent.parent.GetComponent<riba1> ().Smert ();

						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);

				audioSo.PlayOneShot (naVragaHit);


				} else if (other.tag == "riba_zubi") {
						MinusJizn (-1, true);
				} else if (other.tag == "checkpoint") {
			// Each checkpoint disables its own BoxCollider after firing, so it triggers only once.
			if (other.name == "finish") {
				
				finCoin1.text = coins.ToString ();
				finCoin2.text = coins.ToString ();
							menuViigral.SetActive (true);
							menuInterfeis.SetActive (false);
						
				audioSo.PlayOneShot (finishZvuk);

							other.transform.GetComponent<BoxCollider> ().enabled = false;
			} else if (other.name == "vkl_obj") {
				
				other.transform.GetChild(0).gameObject.SetActive(true);
				
				other.transform.GetComponent<BoxCollider> ().enabled = false;

			} else {
							// Any other checkpoint name must be an integer; int.Parse throws a
							// FormatException for anything else.
							other.transform.parent.GetComponent<save_optimisations> ().Optimisacia (int.Parse(other.name));
							other.transform.GetComponent<BoxCollider> ().enabled = false;
			}


			
					} else if (other.tag == "medusa_shipi") {

						MinusJizn(-1, true);
				} else if (other.tag == "medusa") {
						//smert medusi
						other.transform.parent.parent.parent.parent.GetComponent<medusa> ().Smert ();
						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);

				audioSo.PlayOneShot (naVragaHit);

						// Making the jellyfish root dynamic with gravity lets it fall after being
						// killed.
						other.transform.parent.parent.parent.parent.GetComponent<Rigidbody> ().isKinematic = false;
						other.transform.parent.parent.parent.parent.GetComponent<Rigidbody> ().useGravity = true;
				} else if (other.tag == "plastina_parent") {
			
						if (other.name == "stopkit") {
								// Parenting the player to a platform makes it ride along with the
								// platform. "stopkit" releases the player, and "collkit" stores
								// the platform in kit and parents to it.
								transform.parent = null;
						} else if (other.name == "collkit") {
								kit = other.transform;
								transform.parent = kit;
						} else {
								transform.parent = other.transform;

								// This if has no braces, so the mojno check below runs only for
								// platforms not named "koleso".
								if (other.name != "koleso")
								if (other.transform.parent.GetComponent<plastina_pravo_levo1> () != null) {
										other.transform.parent.GetComponent<plastina_pravo_levo1> ().mojno = true;
								}

						}

			
				} else if (other.tag == "start_pili") {
			// The trigger's name is handed to circularka3 as nomspawna before the component is
			// enabled.
			GameObject.Find("cirkularkaFull").GetComponent<circularka3>().nomspawna = other.name;
					GameObject.Find("cirkularkaFull").GetComponent<circularka3>().enabled = true;
		} else if (other.tag == "osminog") {
			
						other.transform.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Boss_Osminog> ().MinusJizn ();
						rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);

				audioSo.PlayOneShot (naVragaHit);
		} else if (other.tag == "ribaSTrubi") {

			MinusJizn(-1, true);

		} else if (other.tag == "gusenica") {


			// Disabling the caterpillar's collider first keeps it from being stomped again while
			// it falls and is destroyed after 4 seconds.
			other.GetComponent<BoxCollider>().enabled = false;


			other.transform.parent.parent.parent.GetComponent<Animator>().enabled = false;
			other.transform.parent.parent.parent.GetComponent<gusenica_scr>().enabled = false;

			other.transform.parent.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
			other.transform.parent.parent.parent.GetComponent<Rigidbody>().useGravity = true;

			Destroy(other.transform.parent.parent.parent.gameObject, 4);


			rigid.AddForce(Vector3.up * 9.5f, ForceMode.Impulse);

			audioSo.PlayOneShot(naVragaHit);


		} else if (other.tag == "kamen_razlom") {
			


			audioSo.PlayOneShot(kamenHit);

			other.transform.parent.GetComponent<kamenuka_razlom>().enabled = true;
		} else if (other.tag == "boss_zvezda") {

			other.transform.parent.parent.parent.GetComponent<boss_zvezda>().MinusJizn();
			rigid.AddForce (Vector3.up * 9.5f, ForceMode.Impulse);
			
			audioSo.PlayOneShot (naVragaHit);
		}
		
}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "plastina_parent") {
			
			// Leaving a "collkit" trigger keeps the player attached; only the "stopkit" trigger in
			// OnTriggerEnter releases it. Leaving any other platform unparents at once.
			if (other.name == "collkit") {
				
			} else {
				
				transform.parent = null;
			}
			
		}
	}
	
	
	
	
	
	/// <summary>
	/// A plusHP of -1 loses a life, 1 adds one, and 0 only refreshes the view. While the
	/// count stays at 3 or less, every loss destroys the hero. It then either restarts the level or
	/// shows the lose menu.
	/// </summary>
	void MinusJizn(int plusHP, bool vzvriv)
	{

				// Any plusHP other than 1 or -1 takes the final else branch.
				if (plusHP == 1) {
			
			ostalosHP = Mathf.Clamp(ostalosHP + 1, 0, 3);


				} else if (plusHP == -1) {
			
			// Not clamped. Below 1 the lose menu opens; at 1 or 2 the level restart path runs;
			// above 2 nothing happens apart from the icon redraw.
			ostalosHP--;
						if (ostalosHP < 1) {
								if (vzvriv) {

										// Unparenting the explosion keeps it from being destroyed
										// together with the player's hierarchy.
										vzriv.parent = null;
										vzriv.gameObject.SetActive(true);
					
										audioSo.PlayOneShot (vzrivHit);
					
										vzorvalsaLi = true;

					if(Random.Range(0,2) == 1)
					{

						AdmobMIRETRA_Interstitial._showInterstitial();
			
					}


								}
								// Destroy takes effect at the end of the frame, and disabling the
								// script stops further Update calls in the meantime.
								Destroy (gameObject);
								enabled = false;
								menuProigral.SetActive (true);
								menuInterfeis.SetActive (false);
						} else if (ostalosHP == 1) {
								if (vzvriv) {
										vzriv.parent = null;
										vzriv.gameObject.SetActive(true);
					
										audioSo.PlayOneShot (vzrivHit);
										vzorvalsaLi = true;
					
					


					if(Random.Range(0,2) == 1)
					{
						
						AdmobMIRETRA_Interstitial._showInterstitial();
						
					}



								}
								// Example: with 3 lives, spikes drop the count to 2. The explosion
								// plays, perezapuskUrovna on the camera is enabled, child 4 of the
								// interface is hidden and the player is destroyed. The next Start
								// shows two icons and plays the reverse explosion.
								GameObject.Find ("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
								GameObject.Find ("interface").transform.GetChild (4).gameObject.SetActive (false);
								Destroy (gameObject);
					enabled = false;
						} else if (ostalosHP == 2) {
								if (vzvriv) {
										vzriv.parent = null;
										vzriv.gameObject.SetActive(true);
					
										audioSo.PlayOneShot (vzrivHit);
										vzorvalsaLi = true;
					
					


					if(Random.Range(0,2) == 1)
					{
						
						AdmobMIRETRA_Interstitial._showInterstitial();
						
					}



								}
								GameObject.Find ("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
								GameObject.Find ("interface").transform.GetChild (4).gameObject.SetActive (false);
								Destroy (gameObject);
					enabled = false;
						} else if (ostalosHP > 2) {
			
								
						}

			
		
				} else {
			
						// Runs on refresh calls: after an explosion death with 1 or 2 lives left,
						// vzriv2 and the reverse sound play. The flag is not cleared here.
						if (ostalosHP == 1 && vzorvalsaLi) {

								vzriv2.gameObject.SetActive(true);
					
								audioSo.PlayOneShot (vzrivRiverse);
				
						} else if (ostalosHP == 2 && vzorvalsaLi) {
								vzriv2.gameObject.SetActive(true);
					
								audioSo.PlayOneShot (vzrivRiverse);
				
						}

						
		}
		
		
		
		
		// Icons follow the count: below 1 none, 1 the first, 2 the first two, above 2 all three.
		if (ostalosHP < 1) {
			
			jizn1.SetActive(false);
			jizn2.SetActive(false);
			jizn3.SetActive(false);
		} else if (ostalosHP == 1) {
			
			jizn1.SetActive(true);
			jizn2.SetActive(false);
			jizn3.SetActive(false);
		} else if (ostalosHP == 2) {
			
			jizn1.SetActive(true);
			jizn2.SetActive(true);
			jizn3.SetActive(false);
		} else if (ostalosHP > 2) {
			
			jizn1.SetActive(true);
			jizn2.SetActive(true);
			jizn3.SetActive(true);
		}



		





	}

	
	
	
	
}
