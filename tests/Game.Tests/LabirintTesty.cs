/*
 * Builds the maze menu scene by hand and plays it frame by frame. ControlStates switches states
 * through SmenaSost and shows each menu once the camera reaches poscam1–3. SmenaUrovna places
 * level prefab copies under levelParent or under the lever's end, and turns the wheels from the
 * lever angle. Menuska runs the level button strip and the finish, fail and pause menus. All three
 * share the "iScripts" object and are read back into the statics cs, ms and su after each load.
 * Stars per level travel through the PlayerPrefs keys "1".."25", and the selected level through
 * "LastOpend".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The maze game's menu scene: ControlStates' flow, SmenaUrovna's carriage and lever, Menuska's level strip.
/// </summary>
public class LabirintTesty
{
	// A level prefab: its parts hold a red spawner, off until the countdown, with its ball, and a "fin".
	static Transform Uroven(int n)
	{
		// The tests later find this prefab's copies by the name 'uroven<n>(Clone)'.
		GameObject u = Dvijok.Prefab(Sceny.Obj("uroven" + n));
		Transform chasti = Sceny.Obj("chasti", u.transform).transform;
		GameObject s = Sceny.Obj("spawn", chasti, 0, 3, 0);
		s.tag = "spawn";
		Sceny.Neaktivnii(Sceny.Obj("boom", s.transform));
		Sceny.Obj("polet", s.transform, 1, 0, 0);
		// The red ball is kinematic at build time. Moving it onto 'fin' (tag finish_red) opens the
		// finish menu, and dropping it to y -11 opens the fail menu.
		GameObject shar = Sceny.Obj("Sphere_re", s.transform, typeof(Rigidbody), typeof(AudioSource), typeof(MeshRenderer), typeof(Sphera));
		shar.GetComponent<Sphera>().re_shar = true;
		shar.GetComponent<Rigidbody>().isKinematic = true;
		Sceny.Korobka(shar, 1, 1, 1);
		s.AddComponent<SpawnSphare_red>();
		// The spawner starts inactive and appears only after SmenaSost(4) and the camera's arrival
		// at poscam3.
		Sceny.Neaktivnii(s);
		Sceny.Korobka(Sceny.Obj("fin", chasti, 0, 1, 3), 1, 1, 1, true, "finish_red");
		return u.transform;
	}

	// "iScripts" with ControlStates, Menuska, SmenaUrovna, CamposScript, rotation over the lever's end and
	// bonusLVLosn (SmenaUrovna before Menuska when smenaPervoi); 25 level buttons (the first unlocked) and 25 level prefabs.
	static void Labirint(bool smenaPervoi)
	{
		GameObject cam = Sceny.Kamera(0, 0, -10);
		System.Type m = typeof(Menuska), s = typeof(SmenaUrovna);
		// smenaPervoi swaps which of SmenaUrovna and Menuska is added first; KaretkaINomerUrovnya
		// checks that the saved level still shows in that order.
		GameObject i = Sceny.Obj("iScripts", null, typeof(CamposScript), typeof(ControlStates), smenaPervoi ? s : m, smenaPervoi ? m : s, typeof(rotation), typeof(bonusLVLosn));
		ControlStates cs = i.GetComponent<ControlStates>();
		Menuska ms = i.GetComponent<Menuska>();
		SmenaUrovna su = i.GetComponent<SmenaUrovna>();
		i.GetComponent<CamposScript>().cam = cs.cam = cam.transform;
		cs.poscam1 = Sceny.Obj("poscam1", null, 0, 0, -10).transform;
		cs.poscam2 = Sceny.Obj("poscam2", null, 0, 5, -10).transform;
		cs.poscam3 = Sceny.Obj("poscam3", null, 0, -5, -10).transform;
		cs.menu1 = ms.menu1 = Sceny.Obj("menu1");
		cs.menu2 = ms.menu2 = Sceny.Neaktivnii(Sceny.Obj("menu2"));
		cs.menu3 = ms.menu3 = Sceny.Neaktivnii(Sceny.Obj("menu3"));
		Sceny.Obj("pauzaKnopka", ms.menu3.transform);
		Sceny.Neaktivnii(Sceny.Obj("pauza", ms.menu3.transform));
		cs.tex = Sceny.Neaktivnii(Sceny.Obj("tex", null, typeof(Text))).GetComponent<Text>();
		cs.sonce = Sceny.Obj("sonce");
		cs.menuVerh = Sceny.Obj("menuVerh");
		cs.richag = Sceny.Obj("richag", null, typeof(Animator));
		su.richag = cs.richag.transform;
		su.richagKonec = Sceny.Obj("richagKonec", su.richag).transform;
		su.kolesoPr = Sceny.Obj("kolesoPr").transform;
		su.kolesoLv = Sceny.Obj("kolesoLv").transform;
		su.levelParent = Sceny.Obj("levelParent").transform;
		su.prefabiUrovney = new Transform[25];
		// One prefab per button, so level n is prefabiUrovney[n - 1].
		for (int k = 0; k < 25; k++) su.prefabiUrovney[k] = Uroven(k + 1);
		su.povozka = Dvijok.Prefab(Sceny.Obj("povozka")).transform;
		su.chain = Sceny.Obj("chain", null, typeof(MeshRenderer)).transform;
		ms.menufinish = Sceny.Neaktivnii(Sceny.Obj("menufinish"));
		ms.menuFail = Sceny.Neaktivnii(Sceny.Obj("menuFail"));
		ms.BtnParent = (RectTransform)Sceny.Obj("knopki", null, typeof(RectTransform)).transform;
		for (int k = 0; k < 25; k++)
		{
			Transform b = Sceny.Obj("knopka" + (k + 1), ms.BtnParent, typeof(Button)).transform;
			Sceny.Neaktivnii(Sceny.Obj("vibor", b));
			// Only the first button starts unlocked. Children per button are 0 'vibor'
			// (selection), 1 'zamok' (lock), 2 'nomer', and 3–5 the stars.
			Sceny.Obj("zamok", b).SetActive(k > 0);
			Sceny.Obj("nomer", b);
			for (int z = 0; z < 3; z++) Sceny.Neaktivnii(Sceny.Obj("zvezda" + z, b));
		}
		ms.butStart = Sceny.Obj("start", null, typeof(Button)).GetComponent<Button>();
		ms.zvez1 = Sceny.Neaktivnii(Sceny.Obj("zvez1"));
		ms.zvez2 = Sceny.Neaktivnii(Sceny.Obj("zvez2"));
		ms.zvez3 = Sceny.Neaktivnii(Sceny.Obj("zvez3"));
		ms.proideno25 = Sceny.Neaktivnii(Sceny.Obj("proideno25"));
		ms.rateOnFinish = Sceny.Neaktivnii(Sceny.Obj("rateOnFinish"));
		i.GetComponent<rotation>().doska = su.richagKonec;
		i.GetComponent<bonusLVLosn>().urovni = new GameObject[0];
	}

	/// <summary>
	/// These are overwritten by every Zagruzit; tests never share them at once, because the
	/// assembly disables parallel test runs.
	/// </summary>
	static ControlStates cs;
	static Menuska ms;
	static SmenaUrovna su;

	static void Zagruzit(int lastOpend = 0, bool smenaPervoi = false)
	{
		Pomosh.Zagruzit(30, "labirint", () => Labirint(smenaPervoi));
		// LastOpend is written after the load's save wipe and before the first frame, so start-up
		// reads it.
		if (lastOpend > 0) PlayerPrefs.SetInt("LastOpend", lastOpend);
		Pomosh.Kadri(1);
		cs = Pomosh.Naiti<ControlStates>("iScripts");
		ms = cs.GetComponent<Menuska>();
		su = cs.GetComponent<SmenaUrovna>();
	}

	/// <summary>
	/// Child rebenok of the 0-based button knopka: 0 is selection, 1 the lock, 3–5 the stars.
	/// </summary>
	static bool Rebenok(int knopka, int rebenok) => ms.BtnParent.GetChild(knopka).GetChild(rebenok).gameObject.activeSelf;

	[Fact]
	public void LabirintIgra()
	{
		Zagruzit();
		Animator camAnim = cs.cam.GetComponent<Animator>();
		Transform lvl = GameObject.Find("uroven1(Clone)").transform;
		Assert.Same(su.levelParent, lvl.parent);
		// At start the menu is up and the level is still moving in; after 40 frames levelParent
		// rests at x -40 and isChangePos is false.
		Assert.True(cs.menu1.activeSelf && su.isChangePos());
		Pomosh.Kadri(40);
		Assert.Equal(new Vector3(-40, 0, 0), su.levelParent.position);
		Assert.False(su.isChangePos());
		// A lever tilt of 20° turns both wheels to 340° about y, which is minus the lever angle.
		su.richag.localEulerAngles = new Vector3(20, 0, 0);
		Pomosh.Kadri(1);
		Assert.Equal(340, su.kolesoPr.localEulerAngles.y, 2);
		Assert.Equal(340, su.kolesoLv.localEulerAngles.y, 2);
		su.richag.localEulerAngles = Vector3.zero;
		// SmenaSost(2) hides menu1 and sets the camera animator's pos to 1. menu2 shows only once
		// the camera sits at poscam2, which the test sets by hand.
		cs.SmenaSost(2);
		Pomosh.Kadri(1);
		Assert.False(cs.menu1.activeSelf);
		Assert.Equal(1, camAnim.GetFloat("pos"));
		cs.cam.position = cs.poscam2.position;
		Pomosh.Kadri(1);
		Assert.True(cs.menu2.activeSelf);
		// State 4 moves the level under the lever's end and sends the camera to pos 2. At poscam3
		// the spawner appears, the sun hides and the countdown reads '5'.
		cs.SmenaSost(4);
		Pomosh.Kadri(1);
		Assert.Equal(2, camAnim.GetFloat("pos"));
		Assert.Same(su.richagKonec, lvl.parent);
		cs.cam.position = cs.poscam3.position;
		Pomosh.Kadri(2);
		Assert.True(Pomosh.Vidno("spawn") && !cs.sonce.activeSelf);
		Assert.Equal("5", cs.tex.text);
		// 250 frames (5 s) later the text reads 'Go', and the camera animator, lever animator and
		// top menu are off.
		Pomosh.Kadri(250);
		Assert.Equal("Go", cs.tex.text);
		Assert.False(camAnim.enabled || cs.richag.GetComponent<Animator>().enabled || cs.menuVerh.activeSelf);
		// A tilt of 0.5 on y brings the lever end to 10° about x within 52 frames. By then menu3
		// shows and timeLevel has restarted near 0.
		Dvijok.Naklon(new Vector3(0, 0.5f, 0));
		Pomosh.Kadri(52);
		Assert.True(cs.menu3.activeSelf && !cs.tex.gameObject.activeSelf);
		Assert.Equal(10, su.richagKonec.localEulerAngles.x, 2);
		Assert.InRange(cs.timeLevel, 0, 0.1f);
		Pomosh.Kadri(50);
		// Placing the ball on 'fin' about 1 s into play gives 3 stars, saved as key '1' = 3.
		GameObject.Find("Sphere_re").transform.position = GameObject.Find("fin").transform.position;
		Pomosh.Kadri(1);
		Assert.True(ms.menufinish.activeSelf && ms.zvez3.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("1"));
		// State 6 ends play: the spawner and tilt are off, the camera animator and top menu
		// return, and the lever's 'vnizu' is 1. LastOpend advances to 2, so level 2 shows at
		// poscam2, button 2 loses its lock and button 1 shows its third star.
		cs.SmenaSost(6);
		Pomosh.Kadri(1);
		Assert.False(Pomosh.Vidno("spawn") || cs.menu3.activeSelf || cs.GetComponent<rotation>().razresheno);
		Assert.True(camAnim.enabled && cs.menuVerh.activeSelf);
		Assert.Equal(1, cs.richag.GetComponent<Animator>().GetFloat("vnizu"));
		Assert.Equal(2, PlayerPrefs.GetInt("LastOpend"));
		cs.cam.position = cs.poscam2.position;
		Pomosh.Kadri(1);
		Assert.True(Pomosh.Vidno("uroven2(Clone)"));
		Assert.False(Rebenok(1, 1));
		Assert.True(Rebenok(0, 5));
	}

	[Fact]
	public void LabirintPoteryaIZamok()
	{
		Zagruzit();
		Pomosh.Kadri(40);
		// Selecting locked level 3 disables start but still shows its prefab copy, whose 'fin'
		// ends up on layer 5.
		ms.btnViborUrovnya(3);
		Assert.False(ms.butStart.interactable);
		Assert.Equal(5, GameObject.Find("uroven3(Clone)").transform.GetChild(0).GetChild(1).gameObject.layer);
		// The 40-frame waits let each level change finish before the next selection.
		Pomosh.Kadri(40);
		ms.btnViborUrovnya(1);
		Assert.True(ms.butStart.interactable);
		Assert.Equal(1, PlayerPrefs.GetInt("LastOpend"));
		Pomosh.Kadri(40);
		cs.SmenaSost(5);
		Pomosh.Kadri(2);
		GameObject.Find("Sphere_re").transform.position = new Vector3(0, -11, 0);
		Pomosh.Kadri(1);
		Assert.True(ms.menuFail.activeSelf);
		Transform stari = GameObject.Find("uroven1(Clone)").transform;
		cs.timeLevel = 5;
		// RestartUrovna replaces the copy with a new one under the lever's end, turns its spawner
		// on and resets timeLevel from 5 to 0.
		su.RestartUrovna();
		Pomosh.Kadri(1);
		Transform novi = GameObject.Find("uroven1(Clone)").transform;
		Assert.True(stari == null);
		Assert.Same(su.richagKonec, novi.parent);
		Assert.True(Pomosh.Vidno("spawn"));
		Assert.Equal(0, cs.timeLevel);
	}

	[Fact]
	public void SpisokUrovnei()
	{
		// LastOpend 7 selects button index 6 and puts the strip at x -550. Each btnPravo moves it
		// 100 left and each btnLevo 100 right. One right gives -650; five lefts then reach -150,
		// and the sixth press does not move it further.
		Zagruzit(7);
		Assert.Equal(-550, ms.BtnParent.localPosition.x);
		for (int k = 0; k < 25; k++) Assert.Equal(k == 6, Rebenok(k, 0));
		ms.btnPravo();
		Assert.Equal(-650, ms.BtnParent.localPosition.x);
		for (int k = 0; k < 6; k++) ms.btnLevo();
		Assert.Equal(-150, ms.BtnParent.localPosition.x);
		// Saves '1'..'3' = 1, 2, 3 stars light children 3, 4 and 5 on buttons 0–2. Button index 3
		// unlocks because level 3 has stars, while index 4 stays locked.
		for (int k = 1; k <= 3; k++) PlayerPrefs.SetInt(k.ToString(), k);
		ms.LoadSaveLevels();
		Assert.True(Rebenok(0, 3) && !Rebenok(0, 4));
		Assert.True(Rebenok(1, 4) && !Rebenok(1, 5));
		Assert.True(Rebenok(2, 5));
		Assert.False(Rebenok(3, 1));
		Assert.True(Rebenok(4, 1));
		Pomosh.Kadri(40);
		ms.btnViborUrovnya(5);
		Assert.False(ms.butStart.interactable);
		Pomosh.Kadri(40);
		ms.btnViborUrovnya(4);
		Assert.True(ms.butStart.interactable && Rebenok(3, 0));
		Assert.Equal(4, PlayerPrefs.GetInt("LastOpend"));
		// Finishing level 23 shows the rate prompt and moves LastOpend to 24. proideno25 appears
		// only on the first pass.
		for (int raz = 0; raz < 2; raz++)
		{
			Pomosh.Kadri(40);
			ms.btnViborUrovnya(23);
			cs.timeLevel = 100;
			ms.OpenFinishMenu(true);
			Assert.True(ms.rateOnFinish.activeSelf);
			ms.NextLevelAfterFinish();
			Assert.Equal(24, PlayerPrefs.GetInt("LastOpend"));
			Assert.Equal(raz == 0, ms.proideno25.activeSelf);
			ms.proideno25.SetActive(false);
		}
		// With level 24 at one star and level 25 at three, button 25 is unlocked with its third
		// star, and finishing 25 leaves LastOpend at 25.
		PlayerPrefs.SetInt("24", 1);
		PlayerPrefs.SetInt("25", 3);
		ms.LoadSaveLevels();
		Assert.True(Rebenok(24, 5) && !Rebenok(24, 1));
		Pomosh.Kadri(40);
		ms.btnViborUrovnya(25);
		ms.OpenFinishMenu(true);
		ms.NextLevelAfterFinish();
		Assert.Equal(25, PlayerPrefs.GetInt("LastOpend"));
		Assert.True(Rebenok(24, 0));
		GameObject pauza = ms.menu3.transform.GetChild(1).gameObject;
		// MenuPausi toggles the pause child together with timeScale 0 and 1, and MenuPausiClosed
		// closes it. After YouFail(true), MenuPausi does nothing.
		ms.YouFail(false);
		ms.MenuPausi();
		Assert.True(pauza.activeSelf && Time.timeScale == 0);
		ms.MenuPausi();
		Assert.True(!pauza.activeSelf && Time.timeScale == 1);
		ms.MenuPausi();
		ms.MenuPausiClosed();
		Assert.True(!pauza.activeSelf && Time.timeScale == 1);
		ms.YouFail(true);
		ms.MenuPausi();
		Assert.False(pauza.activeSelf);
		int kachestvo = QualitySettings.GetQualityLevel();
		// Quality drops by one level; seven QualityUp presses stop at level 5.
		ms.QualityDown();
		Assert.Equal(kachestvo - 1, QualitySettings.GetQualityLevel());
		for (int k = 0; k < 7; k++) ms.QualityUp();
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		// RateGame's URL call is read from console output, so standard output is redirected around
		// it and then restored.
		var vivod = new System.IO.StringWriter();
		System.Console.SetOut(vivod);
		ms.RateGame();
		System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal("Application.OpenURL market://details?id=APP_ID_PLACEHOLDER", vivod.ToString().Trim());
	}

	[Fact]
	public void KaretkaINomerUrovnya()
	{
		Zagruzit(3);
		for (int k = 1; k <= 3; k++) PlayerPrefs.SetInt(k.ToString(), 2);
		ms.LoadSaveLevels();
		Pomosh.Kadri(40);
		ms.btnViborUrovnya(4);
		Pomosh.Kadri(1);
		// This second selection, made one frame after the first, is ignored: level 4 stays
		// selected and saved.
		ms.btnViborUrovnya(2);
		Assert.True(Rebenok(3, 0) && !Rebenok(1, 0));
		Assert.Equal(4, PlayerPrefs.GetInt("LastOpend"));
		Pomosh.Kadri(40);
		// Finishing in 1 s saves 3 stars for level 4 and leaves level 2's 2 stars alone; the next
		// level moves LastOpend to 5.
		cs.timeLevel = 1;
		ms.OpenFinishMenu(true);
		ms.SaveFinish();
		Assert.Equal(3, PlayerPrefs.GetInt("4"));
		Assert.Equal(2, PlayerPrefs.GetInt("2"));
		ms.NextLevelAfterFinish();
		Assert.Equal(5, PlayerPrefs.GetInt("LastOpend"));
		Assert.True(Rebenok(4, 0));

		// Reloaded with SmenaUrovna first and LastOpend 6, level 6 shows, and a restart rebuilds 6
		// rather than 7.
		Zagruzit(6, true);
		Assert.True(Pomosh.Vidno("uroven6(Clone)"));
		Pomosh.Kadri(40);
		su.RestartUrovna();
		Assert.True(Pomosh.Vidno("uroven6(Clone)") && !Pomosh.Vidno("uroven7(Clone)"));
	}

	[Fact]
	public void ZvezdiZaVremya()
	{
		Zagruzit();
		// Each call finishes level 1 with timeLevel vremya and counts the stars shown: 30 s gives
		// 1, 25 s gives 2 and 24.9 s gives 3.
		System.Func<float, int> finish = vremya =>
		{
			cs.timeLevel = vremya;
			ms.OpenFinishMenu(false);
			ms.OpenFinishMenu(true);
			ms.SaveFinish();
			return (ms.zvez1.activeSelf ? 1 : 0) + (ms.zvez2.activeSelf ? 1 : 0) + (ms.zvez3.activeSelf ? 1 : 0);
		};
		Assert.Equal(1, finish(30));
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
		Assert.Equal(2, finish(25));
		Assert.Equal(2, PlayerPrefs.GetInt("1"));
		Assert.Equal(3, finish(24.9f));
		// Worse times show fewer stars again, 2 at 29 s and 1 at 40 s. Key '1' keeps the best
		// result, 3.
		Assert.Equal(2, finish(29));
		Assert.Equal(1, finish(40));
		Assert.Equal(3, PlayerPrefs.GetInt("1"));
	}
}
