/*
 * Builds the bonus scene 23 by hand through Sceny and loads it with Pomosh.Zagruzit, after setting
 * the level number and ball count on bonusLVLosn. The tests then advance frames with Pomosh.Kadri
 * and check what the scene's scripts did. Balls are never pushed: Tuda puts a ball on another
 * object's world position and steps one frame, and that is how finishes, konec, plates and the
 * cube get touched. The tests read and change static state along the way: the bonusLVLosn fields,
 * the PlayerPrefs keys proiden1 and zvukOn, Time.timeScale and GoGoBob.ostalosHP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Bonus ball levels (scene 23) and the ball puzzle pieces.
/// </summary>
public class BonusTesty
{
	// A spawner with its burst, its flying piece and the ball, which waits kinematic at scale 0.
	static void Spawn<T>(Transform uroven, float x, string shar) where T : Component, new()
	{
		// The spawner stands at height 5 under the level. Its children are made in the order
		// burst, flying piece, ball, so each exists before the spawner script is attached.
		GameObject s = Sceny.Obj("spawn" + shar, uroven, x, 5, 0);
		Sceny.Neaktivnii(Sceny.Obj("boom", s.transform));
		Sceny.Obj("polet", s.transform, 1, 0, 0);
		GameObject sh = Sceny.Obj(shar, s.transform, typeof(Rigidbody), typeof(AudioSource), typeof(MeshRenderer), typeof(Sphera));
		sh.GetComponent<Rigidbody>().isKinematic = true;
		Sceny.Korobka(sh, 1, 1, 1);
		// The spawner script is added last, when its three children are already in place under it.
		s.AddComponent<T>();
	}

	// Scene 23: "iScripts" with bonusLVLosn, Menuha1 and rotation over the board; three bonus levels, the first
	// with a green and a blue spawner, their finishes and a konec; the seven sound sources and the sound switch.
	static void Scena23()
	{
		Sceny.Kamera(0, 10, -10);
		// All three scripts share one object, so a single Pomosh.Naiti on "iScripts" reaches
		// Menuha1.
		GameObject i = Sceny.Obj("iScripts", null, typeof(bonusLVLosn), typeof(Menuha1), typeof(rotation));
		Menuha1 m = i.GetComponent<Menuha1>();
		m.menuInterfeisa = Sceny.Obj("interface");
		m.menuPausi = Sceny.Neaktivnii(Sceny.Obj("pausa"));
		m.menuProigrish = Sceny.Neaktivnii(Sceny.Obj("proigrish"));
		m.menuViigrash = Sceny.Neaktivnii(Sceny.Obj("viigrash"));
		rotation r = i.GetComponent<rotation>();
		r.doska = Sceny.Obj("doska").transform;
		r.razresheno = true;
		bonusLVLosn b = i.GetComponent<bonusLVLosn>();
		// All three levels hang under the board, so its rotation tilts them, but only bonus1 gets
		// spawners and finishes.
		b.urovni = new[] { Sceny.Obj("bonus1", r.doska), Sceny.Obj("bonus2", r.doska), Sceny.Obj("bonus3", r.doska) };
		Transform u = b.urovni[0].transform;
		Spawn<SpawnSphera_green>(u, -3, "Sphere_gr");
		Spawn<SpawnSphera_blue>(u, 3, "Sphere_bl");
		// GameObject.Find sees these balls because they sit under active, non-prefab parents in
		// the scene. Each ball is given the flag for its own colour.
		GameObject.Find("Sphere_gr").GetComponent<Sphera>().gr_shar = true;
		GameObject.Find("Sphere_bl").GetComponent<Sphera>().bl_shar = true;
		// Both finishes get the flag as true and a tag equal to their name, while konec gets
		// false. They stand 10 below the spawners, at the same x as the matching ball.
		Sceny.Korobka(Sceny.Obj("finish_green", u, -3, -5, 0), 1, 1, 1, true, "finish_green");
		Sceny.Korobka(Sceny.Obj("finish_blue", u, 3, -5, 0), 1, 1, 1, true, "finish_blue");
		Sceny.Korobka(Sceny.Obj("konec", u, 0, -8, 0), 1, 1, 1, false, "konec");
		// The sparks stand at the world origin with no parent. Tuda uses iskri_green as a spot
		// away from every plate, and a loss shows a clone of iskri_blue.
		Sceny.Obj("iskri_green");
		Sceny.Obj("iskri_blue");
		Zvuk_On_Off2 z = Sceny.Obj("zvuk").AddComponent<Zvuk_On_Off2>();
		Transform ikonki = Sceny.Obj("ikonki", z.transform).transform;
		Sceny.Obj("on", ikonki);
		Sceny.Neaktivnii(Sceny.Obj("off", ikonki));
		Transform[] s = new Transform[7];
		for (int k = 0; k < 7; k++) s[k] = Sceny.Obj("istochnik" + k, null, typeof(AudioSource)).transform;
		// Menuha1 and Zvuk_On_Off2 get the very same seven transforms, so both switch the same
		// sources.
		m.shar1 = z.shar1 = s[0];
		m.shar2 = z.shar2 = s[1];
		m.shar3 = z.shar3 = s[2];
		m.shar4 = z.shar4 = s[3];
		m.shar11 = z.shar11 = s[4];
		m.shar22 = z.shar22 = s[5];
		m.shar33 = z.shar33 = s[6];
	}

	static void Bonus(int nomer, int sharov, System.Action dobavit = null)
	{
		// The statics are set before the load, so the load already runs with level 0 and two
		// balls.
		bonusLVLosn.nomerUrovnaBonus = nomer;
		bonusLVLosn.kolichestvoSharow = sharov;
		// The extra build runs after Scena23, which lets it find bonus1 by name.
		Pomosh.Zagruzit(23, "bonus", () => { Scena23(); dobavit?.Invoke(); });
	}

	static void Tuda(string shar, string kuda)
	{
		// The ball takes the target's world position, not its local one, because the two may have
		// different parents.
		GameObject.Find(shar).transform.position = GameObject.Find(kuda).transform.position;
		Pomosh.Kadri(1);
	}

	[Fact]
	public void BonusIgra()
	{
		// Scene 0 is set up first, so the test can later check that winning goes back to build
		// index 0.
		Dvijok.Scena(0, "karta", () => { });
		Bonus(0, 2);
		Dvijok.Naklon(new Vector3(0.5f, 0, 0));
		Pomosh.Kadri(1);
		Assert.True(Pomosh.Vidno("bonus1") && !Pomosh.Vidno("bonus2") && !Pomosh.Vidno("bonus3"));
		// A tilt of 0.5 on x is expected to turn the board to 350 degrees on z after one frame.
		Assert.Equal(350, GameObject.Find("doska").transform.localEulerAngles.z, 2);
		Rigidbody zeleni = Pomosh.Naiti<Rigidbody>("Sphere_gr"), sini = Pomosh.Naiti<Rigidbody>("Sphere_bl");
		// After 150 frames both balls still wait kinematic. By frame 170 they are released, and
		// green has grown to 0.68.
		Pomosh.Kadri(150);
		Assert.True(zeleni.isKinematic && sini.isKinematic);
		Pomosh.Kadri(20);
		Assert.False(zeleni.isKinematic || sini.isKinematic);
		Assert.Equal(0.68f, zeleni.transform.localScale.x, 3);
		Tuda("Sphere_gr", "finish_green");
		Assert.False(zeleni.GetComponent<Sphera>().enabled);
		// The blue ball on the green finish must not count. Only blue on finish_blue, with green
		// already in, brings the win menu.
		Tuda("Sphere_bl", "finish_green");
		Assert.False(Pomosh.Vidno("viigrash"));
		Tuda("Sphere_bl", "finish_blue");
		Assert.True(Pomosh.Vidno("viigrash") && !Pomosh.Vidno("interface"));
		Pomosh.Kadri(20);
		// The destroyed ball compares equal to null through the engine's null rule.
		Assert.True(zeleni == null);
		Pomosh.Naiti<Menuha1>("iScripts").ViigralUroven();
		Pomosh.Kadri(1);
		// ViigralUroven stores proiden1 as 1 and loads scene 0 at the end of the frame.
		Assert.Equal(1, PlayerPrefs.GetInt("proiden1"));
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void BonusProigrishIMenu()
	{
		Bonus(0, 2);
		// 260 frames are more than the 170 that BonusIgra needs for the release.
		Pomosh.Kadri(260);
		Tuda("Sphere_gr", "finish_green");
		// Blue falling into konec is a loss: the loss menu replaces the interface, a blue spark
		// clone appears and the blue ball's script is turned off.
		Tuda("Sphere_bl", "konec");
		Assert.True(Pomosh.Vidno("proigrish") && !Pomosh.Vidno("interface"));
		Assert.True(Pomosh.Vidno("iskri_blue(Clone)"));
		Assert.False(Pomosh.Naiti<Sphera>("Sphere_bl").enabled);
		Menuha1 m = Pomosh.Naiti<Menuha1>("iScripts");
		m.PauseOn();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Pomosh.Vidno("pausa"));
		m.PauseOff();
		Assert.Equal(1, Time.timeScale);
		// The switch stores -1 in zvukOn and turns the sources off.
		Pomosh.Naiti<Zvuk_On_Off2>("zvuk").OnOffZvuk();
		Assert.Equal(-1, PlayerPrefs.GetInt("zvukOn"));
		Assert.False(Pomosh.Naiti<AudioSource>("istochnik6").enabled);
		// After a restart the sound stays off, because the scene reads zvukOn again and hides the
		// "on" icon.
		m.RestartLvl();
		Pomosh.Kadri(262);
		Assert.False(Pomosh.Naiti<AudioSource>("istochnik0").enabled || Pomosh.Vidno("on"));
		Tuda("Sphere_gr", "finish_green");
		Assert.False(Pomosh.Vidno("viigrash"));
		Tuda("Sphere_bl", "finish_blue");
		Assert.True(Pomosh.Vidno("viigrash"));
		Pomosh.Naiti<Zvuk_On_Off2>("zvuk").OnOffZvuk();
		Assert.Equal(1, PlayerPrefs.GetInt("zvukOn"));
		Assert.True(Pomosh.Naiti<AudioSource>("istochnik3").enabled);
		Bonus(0, 2);
		Pomosh.Kadri(1);
		// A ball dropped to y = -11 counts as lost and is hidden.
		GameObject.Find("Sphere_gr").transform.position = new Vector3(0, -11, 0);
		Pomosh.Kadri(1);
		Assert.True(Pomosh.Vidno("proigrish") && !Pomosh.Vidno("Sphere_gr"));
		Dvijok.Scena(0, "karta", () => { });
		GoGoBob.ostalosHP = 1;
		// Menuha1 is found again because the bonus scene was loaded anew above. LoadSceneNomer is
		// expected to reset ostalosHP from 1 to 3.
		m = Pomosh.Naiti<Menuha1>("iScripts");
		m.LoadSceneNomer(0);
		Pomosh.Kadri(1);
		Assert.Equal(3, GoGoBob.ostalosHP);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void DetaliShara()
	{
		Bonus(0, 2, () =>
		{
			Transform u = GameObject.Find("bonus1").transform;
			plita_scr p = Sceny.Korobka(Sceny.Obj("plita", u, 10, 0, 0, typeof(plita_scr)), 1, 1, 1, true, "plita").GetComponent<plita_scr>();
			p.zakrivaet = Sceny.Obj("vorota");
			plita_cvetnaya c = Sceny.Obj("cvet", u, 20, 0, 0).AddComponent<plita_cvetnaya>();
			string[] plitki = { "red", "red", "blue" };
			for (int k = 0; k < 3; k++) Sceny.Korobka(Sceny.Obj("plitka" + k, c.transform, 3 * k, 0, 0), 1, 1, 1, true, plitki[k]);
			c.vorotaRed = Sceny.Obj("vorotaRed");
			c.vorotaBlue = Sceny.Obj("vorotaBlue");
			GameObject kub = Sceny.Obj("kub", u, 40, 0, 0, typeof(Rigidbody), typeof(AudioSource), typeof(Padauschiy_kub));
			Sceny.Korobka(kub, 1, 1, 1, true, "padaet");
			kub.GetComponent<Rigidbody>().isKinematic = true;
			kub.GetComponent<Padauschiy_kub>().AudioSo = kub.GetComponent<AudioSource>();
			GameObject shar = Sceny.Obj("shar", null, 0, 30, 0, typeof(Rigidbody), typeof(AudioSource), typeof(SharDlyaPlit));
			shar.GetComponent<SharDlyaPlit>().AudioSo = shar.GetComponent<AudioSource>();
			Sceny.Korobka(shar, 1, 1, 1);
		});
		// These pieces live at x 10, 20 and 40, away from the spawners, so only Tuda brings a ball
		// onto them.
		Pomosh.Kadri(260);
		Transform plita = GameObject.Find("plita").transform;
		GameObject vorota = GameObject.Find("vorota");
		// The green ball on the plate lowers it by 0.1 and closes the gate, and leaving lifts it
		// to 0 and opens the gate again.
		Tuda("Sphere_gr", "plita");
		Assert.Equal(-0.1f, plita.position.y, 3);
		Assert.False(vorota.activeSelf);
		Tuda("Sphere_gr", "iskri_green");
		Assert.Equal(0, plita.position.y, 3);
		Assert.True(vorota.activeSelf);
		// For the SharDlyaPlit ball the gate closes only one frame later.
		Tuda("shar", "plita");
		Assert.True(vorota.activeSelf);
		Pomosh.Kadri(1);
		Assert.False(vorota.activeSelf);
		Tuda("shar", "iskri_green");
		Assert.True(vorota.activeSelf);
		plita_cvetnaya c = Pomosh.Naiti<plita_cvetnaya>("cvet");
		Tuda("Sphere_gr", "plitka0");
		Assert.Equal(1, c.red);
		Tuda("Sphere_gr", "iskri_green");
		// Moving onto est does not press anything, so red stays 1. Pressing the second red tile
		// makes 2, hides vorotaRed and leaves est as the pressed object.
		Tuda("Sphere_gr", "est");
		Assert.Equal(1, c.red);
		Assert.True(Pomosh.Vidno("vorotaRed"));
		Tuda("Sphere_gr", "plitka1");
		Assert.Equal(2, c.red);
		Assert.Equal("est", c.najato.name);
		Assert.False(Pomosh.Vidno("vorotaRed"));
		Assert.True(Pomosh.Vidno("vorotaBlue"));
		Tuda("Sphere_gr", "plitka2");
		Assert.False(Pomosh.Vidno("vorotaBlue"));
		// Touching the cube lets it stay kinematic for 49 frames and fall by frame 51. It is
		// destroyed within 203 frames of the touch.
		Tuda("Sphere_gr", "kub");
		Rigidbody kub = Pomosh.Naiti<Rigidbody>("kub");
		Pomosh.Kadri(49);
		Assert.True(kub.isKinematic);
		Pomosh.Kadri(2);
		Assert.False(kub.isKinematic);
		Pomosh.Kadri(152);
		Assert.True(kub == null);
	}
}
