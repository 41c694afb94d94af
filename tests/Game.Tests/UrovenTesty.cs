/*
 * Plays platform levels built by Sceny.Uroven with the hero 'AngryBob(Clone)'. It reads the
 * outcome from the HUD under Menuha.menuInterfeisa, the static GoGoBob counters, PlayerPrefs and
 * which named objects exist. HUD children are used by index: 0 jumps, 1 throws a star and its
 * alpha changes with the stars held, 2 holds the two coin texts and 3 the three hearts. Input
 * comes from Dvijok's axis, mouse, touch and tilt, or from calling a HUD EventTrigger directly;
 * frame counts decide how far the hero gets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Platform levels: the hero's start, controls, pickups, lives, checkpoints, the level menu and the ending.
/// </summary>
public class UrovenTesty
{
	static Transform Hud => GameObject.Find("Menu").GetComponent<Menuha>().menuInterfeisa.transform;
	static string Monetki => Hud.GetChild(2).GetChild(0).GetComponent<Text>().text + "/" + Hud.GetChild(2).GetChild(1).GetComponent<Text>().text;
	/// <summary>
	/// Counts the active hearts among the first three children of HUD child 3, from 0 to 3.
	/// </summary>
	static int Serdca => (Hud.GetChild(3).GetChild(0).gameObject.activeSelf ? 1 : 0) + (Hud.GetChild(3).GetChild(1).gameObject.activeSelf ? 1 : 0) + (Hud.GetChild(3).GetChild(2).gameObject.activeSelf ? 1 : 0);
	/// <summary>
	/// Calls the button's press handler directly, with null event data.
	/// </summary>
	static void Najat(int knopka) => Hud.GetChild(knopka).GetComponent<EventTrigger>().OnPointerDown(null);
	/// <summary>
	/// A 0.5 trigger box at the hero's height and depth, tagged with tag.
	/// </summary>
	static GameObject Predmet(string imya, float x, string tag) => Sceny.Korobka(Sceny.Obj(imya, null, x, 0.5f, 1.2f), 0.5f, 0.5f, 0.5f, true, tag).gameObject;

	[Fact]
	public void StartUrovnya()
	{
		Pomosh.Zagruzit(1, "uroven1", Sceny.Uroven);
		// Saves written before the first frame take effect: 7 coins show as '7/7', and zvukOn -1
		// leaves the camera's audio off.
		PlayerPrefs.SetInt("coins", 7);
		PlayerPrefs.SetInt("zvukOn", -1);
		Pomosh.Kadri(1);
		GameObject bob = GameObject.Find("AngryBob(Clone)");
		Assert.Equal(new Vector3(0, 0.5f, 1.2f), bob.transform.position);
		Assert.Equal("7/7", Monetki);
		Assert.Equal(3, Serdca);
		Assert.Equal(0.2274f, Hud.GetChild(1).GetComponent<Image>().color.a);
		Assert.False(Pomosh.Vidno("viigrash") || Pomosh.Vidno("proigrish"));
		// The running level has gravity -19.81 and timeScale 1.25, and a jump press sets y speed
		// to 9.5.
		Assert.Equal(new Vector3(0, -19.81f, 0), Physics.gravity);
		Assert.Equal(1.25f, Time.timeScale);
		Assert.False(Pomosh.Naiti<AudioSource>("Main Camera").enabled);
		Najat(0);
		Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
		GoGoBob.zvezdochki = 1;
		Najat(1);
		Assert.True(Pomosh.Vidno("zvezda(Clone)"));
	}

	[Fact]
	public void UpravlenieVRedaktore()
	{
		GameObject bob = Pomosh.Uroven();
		Transform cam = GameObject.Find("Main Camera").transform;
		// With axis 1 for 10 frames the hero reaches x 1, 0.1 per frame. The camera stays 3 ahead
		// at x 4, and the hero tilts to 350° about x.
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(10);
		Assert.Equal(1, bob.transform.position.x, 3);
		Assert.Equal(4, cam.position.x, 3);
		Assert.Equal(350, bob.transform.eulerAngles.x, 2);
		// Walking back, the camera stays 1.5–2 ahead and the hero turns to between 200° and 240°
		// about y.
		Dvijok.Os("Horizontal", -1);
		Pomosh.Kadri(10);
		Assert.Equal(0, bob.transform.position.x, 3);
		Assert.InRange(cam.position.x - bob.transform.position.x, 1.5f, 2);
		Assert.InRange(bob.transform.eulerAngles.y, 200, 240);
		Dvijok.Os("Horizontal", 0);
		// Mouse button 0 jumps at 9.5. Button 1 throws a star at an x speed near -20, with its
		// collider off for the first two frames and on by the fourth.
		Dvijok.Mysh(0, true, Vector3.zero);
		Pomosh.Kadri(1);
		Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
		Dvijok.Mysh(1, true, Vector3.zero);
		Pomosh.Kadri(2);
		GameObject zvezda = GameObject.Find("zvezda(Clone)");
		Assert.InRange(zvezda.GetComponent<Rigidbody>().velocity.x, -20, -19.9f);
		Assert.False(zvezda.GetComponent<BoxCollider>().enabled);
		Pomosh.Kadri(2);
		Assert.True(zvezda.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void StenaIDvaPrijka()
	{
		// A wall on layer Sceny.Stena at x 1.5 stops the hero between 0.35 and 0.55, and one frame
		// of walking back moves him exactly 0.1.
		GameObject bob = Pomosh.Uroven(() => Sceny.Korobka(Sceny.Obj("stena", null, 1.5f, 0.5f, 1.2f), 1, 1, 1).gameObject.layer = Sceny.Stena);
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(20);
		float x = bob.transform.position.x;
		Assert.InRange(x, 0.35f, 0.55f);
		Dvijok.Os("Horizontal", -1);
		Pomosh.Kadri(1);
		Assert.Equal(x - 0.1f, bob.transform.position.x, 3);
		Dvijok.Os("Horizontal", 0);
		GameObject zemlya = GameObject.Find("zemlya");
		// With the ground off, three jumps in the air bring y speed to 14.25, which is 1.5 × 9.5.
		// With the ground back, one more press gives 16.625, which is 1.75 × 9.5.
		zemlya.SetActive(false);
		Rigidbody telo = bob.GetComponent<Rigidbody>();
		for (int i = 0; i < 3; i++)
		{
			Dvijok.Mysh(0, true, Vector3.zero);
			Pomosh.Kadri(1);
		}
		Assert.Equal(14.25f, telo.velocity.y, 3);
		zemlya.SetActive(true);
		Dvijok.Mysh(0, true, Vector3.zero);
		Pomosh.Kadri(1);
		Assert.Equal(16.625f, telo.velocity.y, 3);
	}

	[Fact]
	public void UpravlenieKasaniem()
	{
		GameObject bob = Pomosh.Uroven(() =>
		{
			Transform cam = GameObject.Find("Main Camera").transform;
			// The touch zones '>' and '<' are boxes in front of the camera; touches at (1428, 540)
			// and (492, 540) land on them.
			Sceny.Korobka(Sceny.Obj(">", cam, 1, 0, 2), 1, 1, 0.2f);
			Sceny.Korobka(Sceny.Obj("<", cam, -1, 0, 2), 1, 1, 0.2f);
		});
		Dvijok.naUstroistve = true;
		Dvijok.Kasaniya(new Touch { position = new Vector2(1428, 540) });
		Pomosh.Kadri(10);
		// Ten frames of touch move the hero 0.65, against 1.0 for the same ten frames on the axis.
		Assert.Equal(0.65f, bob.transform.position.x, 3);
		Dvijok.Kasaniya();
		// After release he stops; x does not change between frames 8 and 10.
		Pomosh.Kadri(8);
		float x = bob.transform.position.x;
		Pomosh.Kadri(2);
		Assert.Equal(x, bob.transform.position.x);
		Dvijok.Kasaniya(new Touch { position = new Vector2(492, 540) });
		Pomosh.Kadri(10);
		Assert.Equal(x - 0.65f, bob.transform.position.x, 3);
		Dvijok.Kasaniya();
		Rigidbody telo = bob.GetComponent<Rigidbody>();
		// Three presses in one frame give 14.25, and a press six frames later gives 16.625, the
		// same values as the jumps in the air.
		Najat(0);
		Najat(0);
		Najat(0);
		Assert.Equal(14.25f, telo.velocity.y, 3);
		Pomosh.Kadri(6);
		Najat(0);
		Assert.Equal(16.625f, telo.velocity.y, 3);
		// With no stars the throw does nothing. With 2 it throws one and leaves 1, and the button
		// alpha becomes 0.6274.
		Najat(1);
		Assert.False(Pomosh.Vidno("zvezda(Clone)"));
		GoGoBob.zvezdochki = 2;
		Najat(1);
		Assert.True(Pomosh.Vidno("zvezda(Clone)"));
		Assert.Equal(1, GoGoBob.zvezdochki);
		Assert.Equal(0.6274f, Hud.GetChild(1).GetComponent<Image>().color.a);
	}

	[Fact]
	public void Podbor()
	{
		// The coin and stars lie at the spawn point: the coin shows as '1/1', and all four stars
		// are gone while the count stops at 3. Walking right through the burgers raises hearts
		// from 1 to 3 within 20 frames.
		Pomosh.Uroven(() =>
		{
			GoGoBob.ostalosHP = 1;
			Predmet("monetka0", 0, "coin");
			for (int i = 0; i < 4; i++) Predmet("zvezda" + i, 0, "zvezda");
			for (int i = 0; i < 3; i++) Predmet("burger" + i, 1.5f + i / 2f, "burger");
		});
		Assert.Equal("1/1", Monetki);
		Assert.Equal(3, GoGoBob.zvezdochki);
		Assert.False(Pomosh.Vidno("zvezda3"));
		Assert.Equal(1, Serdca);
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(10);
		Assert.Equal(2, Serdca);
		Pomosh.Kadri(10);
		Assert.Equal(3, GoGoBob.ostalosHP);
		Assert.Equal(3, Serdca);
	}

	[Fact]
	public void UronIJizni()
	{
		// The spikes at x 2 are reached in 15 frames. A life is lost, 'vzriv' appears, the hero
		// and the pause object are gone and the camera's perezapuskUrovna turns on.
		Pomosh.Uroven(() => Predmet("shipi", 2, "ul_shipi"));
		System.Action kShipam = () =>
		{
			Dvijok.Os("Horizontal", 1);
			Pomosh.Kadri(15);
			Dvijok.Os("Horizontal", 0);
		};
		kShipam();
		Assert.Equal(2, GoGoBob.ostalosHP);
		Assert.True(Pomosh.Vidno("vzriv"));
		Assert.False(Pomosh.Vidno("AngryBob(Clone)") || Pomosh.Vidno("pauza"));
		Assert.True(Pomosh.Naiti<perezapuskUrovna>("Main Camera").enabled);
		// 45 frames later the hero is back with 'vzriv2' and two hearts. The third hit, at 0
		// lives, shows 'proigrish' and hides the interface.
		Pomosh.Kadri(45);
		Assert.True(Pomosh.Vidno("AngryBob(Clone)") && Pomosh.Vidno("vzriv2"));
		Assert.Equal(2, Serdca);
		kShipam();
		Pomosh.Kadri(45);
		Assert.Equal(1, Serdca);
		kShipam();
		Assert.Equal(0, GoGoBob.ostalosHP);
		Assert.True(Pomosh.Vidno("proigrish"));
		Assert.False(Pomosh.Vidno("interface"));
	}

	[Fact]
	public void DrugieOpasnostiIPadenie()
	{
		// Each of these three tags at the spawn point costs one life with an explosion.
		foreach (string tag in new[] { "riba_zubi", "medusa_shipi", "ribaSTrubi" })
		{
			Pomosh.Uroven(() => Predmet("opasnost", 0, tag));
			Assert.Equal(2, GoGoBob.ostalosHP);
			Assert.True(Pomosh.Vidno("vzriv"));
		}
		GameObject bob = Pomosh.Uroven();
		// Falling below y -10 costs a life without 'vzriv' and starts the restart.
		bob.transform.position = new Vector3(0, -10, 1.2f);
		Pomosh.Kadri(1);
		Assert.Equal(2, GoGoBob.ostalosHP);
		Assert.False(Pomosh.Vidno("vzriv"));
		Assert.True(Pomosh.Naiti<perezapuskUrovna>("Main Camera").enabled);
	}

	[Fact]
	public void CheckpointiIFinish()
	{
		GameObject bob = Pomosh.Uroven(() =>
		{
			GameObject vkl = Predmet("vkl_obj", 5, "checkpoint");
			Sceny.Obj("most", vkl.transform).SetActive(false);
			Predmet("monetka10", 10, "coin");
			kit5_lvl kit = Sceny.Obj("kit", null, 20, 0, 1.2f).AddComponent<kit5_lvl>();
			kit.zapusk = Sceny.Obj("zapusk");
			kit.zapusk.SetActive(false);
			Pomosh.Cep(Sceny.Obj("koleso7", null, 30, 0, 1.2f, typeof(koleso7_lvl)).transform, 2);
		});
		// 75 frames of walking pass the checkpoint trigger at x 5. nomerPoint becomes 1, the
		// second checkpoint's child replaces the first's, 'most' appears and the trigger's
		// collider turns off.
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(75);
		Assert.Equal(1, save_optimisations.nomerPoint);
		Transform[] cp = Pomosh.Naiti<save_optimisations>("Struktura").checkpointi;
		Assert.False(cp[0].GetChild(0).gameObject.activeSelf);
		Assert.True(cp[1].GetChild(0).gameObject.activeSelf);
		Assert.True(Pomosh.Vidno("most"));
		Assert.False(Pomosh.Naiti<BoxCollider>("vkl_obj").enabled);
		Dvijok.Os("Horizontal", 0);
		// After falling at x 7.5, the hero is back at x 8 in 45 frames. The first checkpoint's
		// collider is no longer a trigger, 'kit' is back at x 0, and koleso7 is at x 8 with its
		// child's children removed.
		bob.transform.position = new Vector3(7.5f, -10, 1.2f);
		Pomosh.Kadri(45);
		Assert.Equal(8, GameObject.Find("AngryBob(Clone)").transform.position.x);
		Assert.False(Pomosh.Naiti<save_optimisations>("Struktura").checkpointi[0].GetComponent<BoxCollider>().isTrigger);
		Assert.Equal(0, GameObject.Find("kit").transform.position.x);
		Transform koleso = GameObject.Find("koleso7").transform;
		Assert.Equal(8, koleso.position.x, 1);
		Assert.Equal(0, koleso.GetChild(0).childCount);
		// 35 more frames reach the finish: 'viigrash' shows, the interface hides and Vig1 reads
		// '1'.
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(35);
		Assert.True(Pomosh.Vidno("viigrash"));
		Assert.False(Pomosh.Vidno("interface"));
		Assert.Equal("1", Pomosh.Naiti<Text>("Vig1").text);
	}

	[Fact]
	public void MenuUrovnya()
	{
		// Scene 0 gets an empty builder, so LoadSceneNomer(0) can be followed.
		Dvijok.Scena(0, "karta", () => { });
		Pomosh.Uroven(() =>
		{
			Sceny.Obj("okno", Sceny.Obj("obuchenie", null, typeof(obuchenie)).transform).SetActive(false);
			Sceny.Obj("NoSleep", null, typeof(NoSleep));
			Sceny.Obj("ikonki", Sceny.Obj("zvuk", null, typeof(Zvuk_On_Off)).transform);
			Sceny.Obj("on", GameObject.Find("ikonki").transform);
			Sceny.Obj("off", GameObject.Find("ikonki").transform).SetActive(false);
		});
		// The tutorial window holds timeScale at 0 until ZakritOK removes it and restores 1.25.
		Assert.True(Pomosh.Vidno("okno"));
		Assert.Equal(0, Time.timeScale);
		Pomosh.Naiti<obuchenie>("obuchenie").ZakritOK();
		Assert.False(Pomosh.Vidno("obuchenie"));
		Assert.Equal(1.25f, Time.timeScale);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Zvuk_On_Off zvuk = Pomosh.Naiti<Zvuk_On_Off>("zvuk");
		// OnOffZvuk flips zvukOn between -1 and 1, along with the camera audio and the on/off
		// icons.
		zvuk.OnOffZvuk();
		Assert.Equal(-1, PlayerPrefs.GetInt("zvukOn"));
		Assert.False(Pomosh.Naiti<AudioSource>("Main Camera").enabled);
		Assert.True(Pomosh.Vidno("off") && !Pomosh.Vidno("on"));
		zvuk.OnOffZvuk();
		Assert.Equal(1, PlayerPrefs.GetInt("zvukOn"));
		Assert.True(Pomosh.Naiti<AudioSource>("Main Camera").enabled);
		Menuha menu = Pomosh.Naiti<Menuha>("Menu");
		menu.PauseOn();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Pomosh.Vidno("pausa") && !Pomosh.Vidno("interface"));
		menu.PauseOff();
		Assert.Equal(1.25f, Time.timeScale);
		Assert.True(!Pomosh.Vidno("pausa") && Pomosh.Vidno("interface"));
		// ZapisProidennogoUrovna keeps 5 unchanged and raises 1 to 2.
		PlayerPrefs.SetInt("proideno", 5);
		menu.ZapisProidennogoUrovna();
		Assert.Equal(5, PlayerPrefs.GetInt("proideno"));
		PlayerPrefs.SetInt("proideno", 1);
		menu.ZapisProidennogoUrovna();
		Assert.Equal(2, PlayerPrefs.GetInt("proideno"));
		GoGoBob.coins = 4;
		GoGoBob.ostalosHP = 1;
		GoGoBob.zvezdochki = 2;
		save_optimisations.nomerPoint = 1;
		// RestartLvl saves the 4 coins and resets lives to 3, stars to 0 and the checkpoint to 0.
		// The reloaded level shows no tutorial window.
		menu.RestartLvl();
		Assert.Equal(4, PlayerPrefs.GetInt("coins"));
		Assert.True(GoGoBob.ostalosHP == 3 && GoGoBob.zvezdochki == 0 && save_optimisations.nomerPoint == 0);
		Pomosh.Kadri(2);
		Assert.False(Pomosh.Vidno("okno"));
		// Leaving with GoGoBob.coins at 0 leaves the saved 4 coins unchanged.
		GoGoBob.coins = 0;
		GameObject.Find("Menu").GetComponent<Menuha>().LoadSceneNomer(0);
		Pomosh.Kadri(1);
		Assert.Equal(4, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void OcenkaIgri()
	{
		GameObject panel = null;
		// Each call builds a fresh RateGame with a hidden panel and runs one frame.
		System.Func<RateGame> zapusk = () =>
		{
			RateGame r = Sceny.Obj("rate").AddComponent<RateGame>();
			r.panelRate = panel = Sceny.Obj("panel");
			panel.SetActive(false);
			Pomosh.Kadri(1);
			return r;
		};
		Pomosh.Zagruzit(5, "rate", () => { });
		// The first start saves rated 1. With rated set to 15, one start passes without the panel,
		// and the next shows it and sets rated back to 1. ClosePanel then saves -30, OpnMarket -80
		// and OpnLater 7.
		zapusk();
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		PlayerPrefs.SetInt("rated", 15);
		zapusk();
		Assert.False(panel.activeSelf);
		RateGame rate = zapusk();
		Assert.True(panel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		rate.ClosePanel();
		Assert.Equal(-30, PlayerPrefs.GetInt("rated"));
		Assert.False(panel.activeSelf);
		rate.OpnMarket();
		Assert.Equal(-80, PlayerPrefs.GetInt("rated"));
		rate.OpnLater();
		Assert.Equal(7, PlayerPrefs.GetInt("rated"));
	}

	[Fact]
	public void KonecIgri()
	{
		Transform sunduk = null;
		GameObject bob = Pomosh.Uroven(() =>
		{
			bob_unosit_sunduk b = Sceny.Obj("final").AddComponent<bob_unosit_sunduk>();
			b.sunduk = sunduk = Sceny.Obj("sunduk").transform;
			b.pan1 = Sceny.Obj("pan1");
			b.pan2 = Sceny.Obj("pan2");
		});
		// The ending hides both panels and sets 'nesetYascik' to 1 at once. After 41 frames the
		// chest is held by a deep child of the hero and GoGoBob is off. He then runs 0.75 in 10
		// frames, 0.075 per frame, with 'beg' at 1.
		Animator anim = bob.GetComponent<Animator>();
		Assert.False(Pomosh.Vidno("pan1") || Pomosh.Vidno("pan2"));
		Assert.Equal(1, anim.GetFloat("nesetYascik"));
		Pomosh.Kadri(41);
		Assert.Equal(bob.transform.GetChild(3).GetChild(0).GetChild(0).GetChild(0), sunduk.parent);
		Assert.False(bob.GetComponent<GoGoBob>().enabled);
		float x = bob.transform.position.x;
		Pomosh.Kadri(10);
		Assert.Equal(x + 0.75f, bob.transform.position.x, 3);
		Assert.Equal(1, anim.GetFloat("beg"));
	}
}
