/*
 * Builds breakable blocks, moving traps and platforms into test scenes, and checks by frame counts
 * how each reacts to the hero or runs on its own. Breakables start with their scripts disabled. In
 * the tests, turning the 'zemlya' ground off for one frame and back on is what breaks the block
 * above the hero. Moving hazards are checked by position and rotation after set numbers of 0.02 s
 * frames, and platforms by whether the hero becomes their child.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Breakables, moving hazards and platforms.
/// </summary>
public class PrepyatstviaTesty
{
	static GameObject Blok(string imya, float x)
	{
		// Blocks sit at height 1.5 and depth 1.2, in the hero's lane, with a box of size 1 tagged
		// with the block's own name.
		GameObject b = Sceny.Obj(imya, null, x, 1.5f, 1.2f, typeof(MeshRenderer), typeof(MeshCollider));
		Sceny.Korobka(b, 1, 1, 1, false, imya);
		return b;
	}

	static void Kuski(Transform roditel, int skolko, string imya)
	{
		// Pieces start kinematic, so they hold still until the break frees them; the tests check
		// isKinematic going false.
		for (int i = 0; i < skolko; i++) Sceny.Obj(imya + i, roditel, typeof(Rigidbody)).GetComponent<Rigidbody>().isKinematic = true;
	}

	// A stone tagged "kamen" above the hero's head at x: four pieces, kamenuka off until hit.
	internal static void Kamen(float x)
	{
		GameObject k = Blok("kamen", x);
		Kuski(k.transform, 4, "kusok");
		k.AddComponent<kamenuka>().enabled = false;
	}

	// A box tagged "korobka": child 1 holds four pieces and a band, 2 the burger, 3 the other prize.
	internal static void Korobka(float x)
	{
		GameObject k = Blok("korobka", x);
		Sceny.Obj("kryshka", k.transform);
		Transform doski = Sceny.Obj("doski", k.transform).transform;
		Kuski(doski, 4, "doska");
		Sceny.Obj("lenta", doski);
		Sceny.Obj("burger", k.transform).SetActive(false);
		Sceny.Obj("priz", k.transform).SetActive(false);
		k.AddComponent<korobka>().enabled = false;
	}

	static koleso7_lvl Koleso(float x, float y)
	{
		GameObject k = Sceny.Obj("koleso7", null, x, y, 1.2f, typeof(koleso7_lvl));
		Sceny.Korobka(k, 1, 1, 1);
		// The single 'oskolok' piece sits under the child 'koleso' and starts kinematic.
		Sceny.Obj("oskolok", Sceny.Obj("koleso", k.transform).transform, typeof(Rigidbody)).GetComponent<Rigidbody>().isKinematic = true;
		k.GetComponent<koleso7_lvl>().srazu3 = true;
		return k.GetComponent<koleso7_lvl>();
	}

	[Fact]
	public void Razrushaemoe()
	{
		GameObject bob = Pomosh.Uroven(() =>
		{
			Kamen(0);
			Korobka(10);
			GameObject razlom = Sceny.Obj("razlom", null, 3, 1, 1.2f, typeof(MeshRenderer), typeof(MeshCollider));
			Kuski(razlom.transform, 5, "oblomok");
			for (int i = 0; i < 5; i++) razlom.transform.GetChild(i).gameObject.SetActive(false);
			Sceny.Korobka(Sceny.Obj("celyi", razlom.transform), 1, 8, 1, true, "kamen_razlom");
			razlom.AddComponent<kamenuka_razlom>().enabled = false;
			Koleso(1, 3);
		});
		// One frame without ground and one with it set the stone off. Its renderer and collider go
		// off, and all four pieces turn non-kinematic, kusok0 moving at z speed -3.
		GameObject zemlya = GameObject.Find("zemlya");
		zemlya.SetActive(false);
		Pomosh.Kadri(1);
		zemlya.SetActive(true);
		Pomosh.Kadri(1);
		Assert.False(Pomosh.Naiti<MeshRenderer>("kamen").enabled || Pomosh.Naiti<MeshCollider>("kamen").enabled);
		Assert.All(new[] { "kusok0", "kusok1", "kusok2", "kusok3" }, k => Assert.False(Pomosh.Naiti<Rigidbody>(k).isKinematic));
		Assert.Equal(-3, Pomosh.Naiti<Rigidbody>("kusok0").velocity.z);
		// The wheel dropped from y 3 comes to rest between x 2 and 3 within 30 frames, and stays
		// still over the next two.
		Transform koleso = GameObject.Find("koleso7").transform;
		Pomosh.Kadri(30);
		float x = koleso.position.x;
		Assert.InRange(x, 2, 3);
		Pomosh.Kadri(2);
		Assert.Equal(x, koleso.position.x);
		// Walking right for 23 frames reaches 'razlom'. Its script turns on, its hidden pieces
		// appear, its renderer goes off and the wheel is pushed further right.
		Dvijok.Os("Horizontal", 1);
		Pomosh.Kadri(23);
		Dvijok.Os("Horizontal", 0);
		Assert.True(Pomosh.Naiti<kamenuka_razlom>("razlom").enabled);
		Pomosh.Kadri(2);
		Assert.True(Pomosh.Vidno("oblomok4"));
		Assert.False(Pomosh.Naiti<MeshRenderer>("razlom").enabled);
		Assert.True(koleso.position.x > x + 0.1f);
		Pomosh.Kadri(40);
		// 40 frames later the tall 'celyi' trigger and razlom's collider are gone and its pieces
		// fall. The stone's pieces are already removed, and razlom's go after 121 more frames.
		Assert.False(Pomosh.Vidno("celyi") || Pomosh.Naiti<MeshCollider>("razlom").enabled);
		Assert.False(Pomosh.Naiti<Rigidbody>("oblomok0").isKinematic);
		Assert.False(Pomosh.Vidno("kusok0"));
		Pomosh.Kadri(121);
		Assert.False(Pomosh.Vidno("oblomok0"));
		// Under the box at x 10, the same ground toggle opens it: the burger shows, the band is
		// gone and the tag becomes Untagged. The burger rises to local y 0.3 in 42 frames, and the
		// box script then turns itself off.
		bob.transform.position = new Vector3(10, 0.5f, 1.2f);
		zemlya.SetActive(false);
		Pomosh.Kadri(1);
		zemlya.SetActive(true);
		Pomosh.Kadri(1);
		Assert.True(Pomosh.Vidno("burger") && !Pomosh.Vidno("lenta"));
		Assert.Equal("Untagged", GameObject.Find("korobka").tag);
		Pomosh.Kadri(42);
		Assert.Equal(0.3f, GameObject.Find("burger").transform.localPosition.y, 2);
		Assert.False(Pomosh.Naiti<korobka>("korobka").enabled);
		Pomosh.Kadri(40);
		Assert.False(Pomosh.Vidno("doska0"));
	}

	/// <summary>
	/// Makes an object at height y with the named empty children in the given order, then adds T.
	/// </summary>
	static T Dobavit<T>(string imya, float y, params string[] deti) where T : Component, new()
	{
		GameObject go = Sceny.Obj(imya, null, 0, y, 0);
		foreach (string d in deti) Sceny.Obj(d, go.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A prefab with a Rigidbody for kraterok to copy; its copies are found as '(Clone)'.
	/// </summary>
	static GameObject Pula(string imya) => Dvijok.Prefab(Sceny.Obj(imya, null, typeof(Rigidbody)));

	[Fact]
	public void DvijushiesyaPrepyatstvia()
	{
		Pomosh.Zagruzit(3, "prepyatstvia", () =>
		{
			geizer1 g1 = Dobavit<geizer1>("geizer1", 0, "struya1", "lava", "iskri1");
			g1.ojidanie = 0.5f;
			Sceny.Obj("ogon", g1.transform.GetChild(1)).SetActive(false);
			Dobavit<geizer2>("geizer2", 0, "struya2", "iskri2").ojidanie = 0.5f;
			// The sparks start inactive, so the check after 10 frames shows that both geysers
			// turned them on.
			foreach (string i in new[] { "iskri1", "iskri2" }) GameObject.Find(i).SetActive(false);
			Dobavit<kraterok>("krater", 10).pula = Pula("pula").transform;
			kraterok vniz = Dobavit<kraterok>("krater2", 10);
			vniz.pula = Pula("pula2").transform;
			// With vverh false, this crater's shot gets no upward speed and is gone within 110
			// frames, while the first crater's shot goes up at 17.6.
			vniz.vverh = false;
			Dobavit<mayatnik1>("mayatnik", 0, "gruz").transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 90);
			Dobavit<AxeEffect>("topor", 0, "lezvie");
			Dobavit<topor_krugom>("topor_krugom", 0);
			Dobavit<circularka1>("circularka1", 0);
			Dobavit<circularka2>("circularka2", 0, "pila");
			Dobavit<plastina_verh_vniz>("lift", 0);
			Dobavit<plastina_verh_vniz1>("lift1", 0, "plastina").transform.GetChild(0).localEulerAngles = new Vector3(-90, 0, 0);
			chainGo c = Dobavit<chainGo>("cep", 0, "zveno");
			c.chain = c.transform.GetChild(0);
			c.chain.gameObject.AddComponent<MeshRenderer>();
			c.plastina = Dvijok.Prefab(Sceny.Obj("plita", null, typeof(plastina_verh_vniz))).transform;
			Dobavit<kit5_lvl>("kit5", 0).zapusk = Sceny.Obj("zapusk");
			Dobavit<kit_naDno>("naDno", 0).kit = Sceny.Obj("kit").transform;
			Dobavit<monetka>("monetka", 0);
			Dobavit<zvezda_podobr>("zvezda", 0);
		});
		System.Func<string, Transform> t = imya => GameObject.Find(imya).transform;
		Pomosh.Kadri(10);
		Assert.True(Pomosh.Vidno("iskri1") && Pomosh.Vidno("iskri2"));
		// The star pickup swings: its rotation's y part is about 0.1 after 10 frames and about
		// -0.1 after 30.
		Assert.InRange(t("zvezda").rotation.y, 0.1f, 0.11f);
		Pomosh.Kadri(20);
		Assert.InRange(t("zvezda").rotation.y, -0.11f, -0.1f);
		float topor = t("lezvie").localRotation.y;
		Assert.InRange(topor, 0.05f, 0.2f);
		Pomosh.Kadri(95);
		Assert.True(Pomosh.Vidno("ogon"));
		Assert.InRange(t("struya1").localPosition.y, 12.8f, 13.2f);
		Assert.InRange(t("struya2").localPosition.y, 13.7f, 14.1f);
		// After 125 stepped frames (about 2.5 s), topor_krugom is at 225° about z (roughly 90° a
		// second), circularka1 at 550° about x and monetka at 150° about y.
		Assert.Equal(225, t("topor_krugom").localEulerAngles.z, 1);
		Assert.Equal(Quaternion.Euler(550, 0, 0).x, t("circularka1").localRotation.x, 3);
		Assert.InRange(t("pila").localPosition.z, 1.4f, 1.8f);
		Assert.InRange(t("plastina").localPosition.y, 1.4f, 1.8f);
		Assert.Equal(2.5f, t("lift").position.y, 3);
		Assert.Equal(4.5f, t("plita(Clone)").position.y, 1);
		Assert.InRange(t("kit5").position.x, 1, 3);
		Assert.Equal(-7.5f, t("kit").position.y, 3);
		Assert.Equal(150, t("monetka").localEulerAngles.y, 1);
		Assert.InRange(t("gruz").localEulerAngles.z, 120, 140);
		Pomosh.Kadri(30);
		Assert.Equal(17.6f, t("pula(Clone)").GetComponent<Rigidbody>().velocity.y, 3);
		Assert.Equal(0, t("pula2(Clone)").GetComponent<Rigidbody>().velocity.y);
		// The pendulum weight starts at 90° about z and reads 120–140° at this point; 230 frames
		// later it has swung back by more than 10°.
		float z = t("gruz").localEulerAngles.z;
		Pomosh.Kadri(80);
		Assert.False(Pomosh.Vidno("pula2(Clone)"));
		Assert.True(t("lezvie").localRotation.y < 0);
		Pomosh.Kadri(150);
		Assert.True(t("gruz").localEulerAngles.z < z - 10);
		// By now geizer1's jet is back at local y 4 and its fire and sparks are off again.
		Assert.Equal(4, t("struya1").localPosition.y);
		Assert.False(Pomosh.Vidno("ogon") || Pomosh.Vidno("iskri1"));
	}

	[Fact]
	public void GeroiNaPlatformah()
	{
		GameObject bob = Pomosh.Uroven(() =>
		{
			plastina_pravo_levo1 p = Sceny.Obj("platforma", null, 0, 0, 1.2f).AddComponent<plastina_pravo_levo1>();
			Sceny.Korobka(Sceny.Obj("plastina", p.transform), 2, 0.4f, 1, true, "plastina_parent");
			Sceny.Korobka(Sceny.Obj("collkit", null, 10, 0, 1.2f), 1, 0.4f, 1, true, "plastina_parent");
			Sceny.Korobka(Sceny.Obj("stopkit", null, 15, 0, 1.2f), 1, 0.4f, 1, true, "plastina_parent");
			Sceny.Korobka(Sceny.Obj("3", null, 20, 0.5f, 1.2f), 1, 1, 1, true, "start_pili");
			GameObject pili = Sceny.Obj("cirkularkaFull", null, 40, 0, 1.2f);
			for (int i = 0; i < 6; i++) Sceny.Obj("pila" + i, pili.transform, 0, i == 1 ? 2 : -1, 0);
			pili.AddComponent<circularka3>().enabled = false;
			Koleso(30, 10);
			string[] trigeri = { "koleso_trig_off", "koleso_trig_on", "minusKusok" };
			for (int i = 0; i < 3; i++) Sceny.Korobka(Sceny.Obj(trigeri[i], null, 31.5f + 1.5f * i, 10, 1.2f), 0.5f, 0.5f, 0.5f, true);
		});
		// The hero spawns inside the plate's trigger (tag plastina_parent) and becomes its child,
		// so after 20 frames he has moved with it and shares its x.
		Transform plastina = GameObject.Find("plastina").transform;
		Assert.Equal(plastina, bob.transform.parent);
		Pomosh.Kadri(20);
		Assert.True(bob.transform.position.x > 0.4f);
		Assert.Equal(plastina.position.x, bob.transform.position.x, 3);
		// Teleports the hero and runs one frame, so the triggers at the new spot react.
		System.Action<float, float> tuda = (x, y) =>
		{
			bob.transform.position = new Vector3(x, y, 1.2f);
			Pomosh.Kadri(1);
		};
		// Leaving the plate's trigger unparents the hero. collkit keeps him as its child even
		// after he moves up to y 5, and stopkit at x 15 lets him go.
		tuda(0, 5);
		Assert.Null(bob.transform.parent);
		tuda(10, 0.5f);
		tuda(10, 5);
		Assert.Equal("collkit", bob.transform.parent.name);
		tuda(15, 0.5f);
		Assert.Null(bob.transform.parent);
		// The trigger named '3' (tag start_pili) passes its name to circularka3 as nomspawna. One
		// frame later saws 2 and 5 are gone and pila0 sits at z -70.
		tuda(20, 0.5f);
		Assert.Equal("3", Pomosh.Naiti<circularka3>("cirkularkaFull").nomspawna);
		Pomosh.Kadri(1);
		Assert.False(Pomosh.Vidno("pila2") || Pomosh.Vidno("pila5"));
		Assert.Equal(-70, GameObject.Find("pila0").transform.localPosition.z);
		// Over 60 frames pila0 settles to y 0 and keeps moving back past z -70, while pila1
		// settles at 3.283.
		Pomosh.Kadri(60);
		Assert.Equal(0, GameObject.Find("pila0").transform.localPosition.y);
		Assert.Equal(3.283f, GameObject.Find("pila1").transform.localPosition.y, 3);
		Assert.True(GameObject.Find("pila0").transform.localPosition.z < -70);
		// By the end both koleso triggers are gone and 'oskolok' is unparented and no longer
		// kinematic.
		Assert.False(Pomosh.Vidno("koleso_trig_off") || Pomosh.Vidno("koleso_trig_on"));
		Assert.Equal("koleso", GameObject.Find("koleso").name);
		Assert.Null(GameObject.Find("oskolok").transform.parent);
		Assert.False(Pomosh.Naiti<Rigidbody>("oskolok").isKinematic);
	}
}
