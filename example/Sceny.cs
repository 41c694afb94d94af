/*
 * Builds the blank placeholder hierarchies that the game scripts expect, using three helpers: Obj
 * creates and parents objects, Korobka adds a sized box collider, and Neaktivnii switches an
 * object off in line. Karta, Katscena and Uroven are each registered with Dvijok.Scena and run
 * when their scene loads. They add the game components and then fill the scripts' public fields
 * directly with the objects just made. Child order counts in several places, because Zapusk.Ekran
 * and the scripts reach children by index.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What the engine would load for scenes 0 (the map), 24 (the intro) and 1 (a short level): only the
/// objects that the scripts there look up by name or hold in fields, as blank placeholders.
/// </summary>
public static class Sceny
{
	/// <summary>
	/// Layer numbers, turned into bit masks with a shift in Bob (1 &lt;&lt; 8 = 256, 1 &lt;&lt; 9 =
	/// 512, 1 &lt;&lt; 10 = 1024); Uroven puts the ground on Zemlya.
	/// </summary>
	public const int Zemlya = 8, Stena = 9, Vrag = 10;

	/// <summary>
	/// With a parent, the local position, rotation and scale are reset, so the child starts at the
	/// parent's origin with unit scale. Without a parent, the object keeps whatever placement the
	/// constructor gave it.
	/// </summary>
	public static GameObject Obj(string imya, Transform roditel = null, params Type[] komponenty)
	{
		GameObject go = new GameObject(imya, komponenty);
		if (roditel != null)
		{
			go.transform.parent = roditel;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = new Vector3(1, 1, 1);
		}
		return go;
	}

	/// <summary>
	/// The first overload resets the transform first, and then this position overwrites it. With a
	/// null parent the position is effectively a world position, as in Kamera(0, 0, -10).
	/// </summary>
	public static GameObject Obj(string imya, Transform roditel, float x, float y, float z, params Type[] komponenty)
	{
		GameObject go = Obj(imya, roditel, komponenty);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A null tag keeps the object's current tag. The collider is returned so callers can switch it
	/// off, as for zvezda, or reach its object to set the layer, as for the ground.
	/// </summary>
	public static BoxCollider Korobka(GameObject go, float sx, float sy, float sz, bool trigger = false, string tag = null)
	{
		BoxCollider k = go.AddComponent<BoxCollider>();
		k.size = new Vector3(sx, sy, sz);
		k.isTrigger = trigger;
		go.tag = tag ?? go.tag;
		return k;
	}

	/// <summary>
	/// Returns the same object so the call can wrap an Obj call inline.
	/// </summary>
	public static GameObject Neaktivnii(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The MainCamera tag is what the stub's Camera.main searches for.
	/// </summary>
	public static GameObject Kamera(float x, float y, float z)
	{
		GameObject cam = Obj("Main Camera", null, x, y, z, typeof(Camera), typeof(AudioSource), typeof(Animator));
		cam.tag = "MainCamera";
		return cam;
	}

	/// <summary>
	/// Scene 0: 22 level points with their paths, the three bonus slots, the purchase panel and the two
	/// map pages. Level 1's point is open from the start.
	/// </summary>
	public static void Karta()
	{
		Kamera(0, 0, -10);
		karta k = Obj("karta").AddComponent<karta>();
		k.tochki = new Transform[22];
		k.dorojki = new Transform[22];
		// Each point gets the children svet, kolco, zamok and proiden, with only zamok active.
		// Only i == 0 is made interactable, so tochka1 is the one open point. The path objects
		// dorojkaN are separate top-level objects, not children of the points.
		for (int i = 0; i < 22; i++)
		{
			GameObject t = Obj("tochka" + (i + 1), null, typeof(Button));
			t.GetComponent<Button>().interactable = i == 0;
			Neaktivnii(Obj("svet", t.transform));
			Neaktivnii(Obj("kolco", t.transform, typeof(RectTransform)));
			Obj("zamok", t.transform);
			Neaktivnii(Obj("proiden", t.transform));
			k.tochki[i] = t.transform;
			k.dorojki[i] = Neaktivnii(Obj("dorojka" + (i + 1))).transform;
		}
		k.bonusnieUrovni = Obj("bonusnieUrovni").transform;
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Obj("bonus" + (i + 1), k.bonusnieUrovni, typeof(Button));
			b.GetComponent<Button>().interactable = false;
			Neaktivnii(Obj("otkrit", b.transform));
			Obj("zamok", b.transform);
			Neaktivnii(Obj("cena", b.transform));
			Neaktivnii(Obj("proiden", b.transform));
		}
		k.panelPokupki = Neaktivnii(Obj("panelPokupki"));
		// Two nested chains: cena is a Text with a Text child ten, and koshelek holds monetki, a
		// Text with its own ten.
		Obj("ten", Obj("cena", k.panelPokupki.transform, typeof(Text)).transform, typeof(Text));
		Obj("ten", Obj("monetki", Obj("koshelek", k.panelPokupki.transform).transform, typeof(Text)).transform, typeof(Text));
		Obj("zakrit", k.panelPokupki.transform, typeof(Button));
		Obj("kupit", k.panelPokupki.transform, typeof(Button));
		k.blackBackground = Obj("blackBackground");
		k.pravBtn = Obj("pravo", null, typeof(Button)).GetComponent<Button>();
		k.levBtn = Obj("levo", null, typeof(Button)).GetComponent<Button>();
		// karta1 sits at x 0 and active, while karta2 sits 1024 units to the right and inactive;
		// both are at z 28.
		k.karta1 = (RectTransform)Obj("karta1", null, 0, 0, 28, typeof(RectTransform)).transform;
		k.karta2 = (RectTransform)Neaktivnii(Obj("karta2", null, 1024, 0, 28, typeof(RectTransform))).transform;
		k.loadiing = Neaktivnii(Obj("loadiing"));
	}

	/// <summary>
	/// Scene 24: the mage with the three items in its hand, the hero, the camera and the titles.
	/// </summary>
	public static void Katscena()
	{
		GameObject cam = Kamera(0, 2, -6);
		cam.GetComponent<Animator>().enabled = false;
		GameObject mag = Obj("mag", null, typeof(Animator), typeof(AudioSource));
		mag.GetComponent<Animator>().enabled = false;
		katscena1 k = mag.AddComponent<katscena1>();
		k.cam = cam.transform;
		k.blackfone = Obj("blackfone", null, typeof(Image)).GetComponent<Image>();
		k.textfone1 = Obj("textfone1", null, typeof(Text)).GetComponent<Text>();
		k.textfone2 = Obj("textfone2", null, typeof(Text)).GetComponent<Text>();
		GameObject bob = Obj("bob", null, 2, -1, 0, typeof(Animator));
		bob.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		k.bob = bob.transform;
		k.bobanim = bob.GetComponent<Animator>();
		k.effect1 = Neaktivnii(Obj("effect1"));
		// ruka sits at local (0.5, 1, 0) under the mage, and the three items hang from it
		// inactive. resunok is a separate top-level object.
		Transform ruka = Obj("ruka", mag.transform, 0.5f, 1, 0).transform;
		k.gubka = Neaktivnii(Obj("gubka", ruka)).transform;
		k.dinamit = Neaktivnii(Obj("dinamit", ruka)).transform;
		k.rogi = Neaktivnii(Obj("rogi", ruka)).transform;
		k.resunok = Neaktivnii(Obj("resunok")).transform;
		k.iskriEF = Obj("iskri", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
	}

	/// <summary>
	/// The hero prefab AngryBob: child 0 is the ray origin, 3 holds the bone that carries the chest.
	/// </summary>
	public static GameObject Bob()
	{
		// Marked as a prefab, so it is neither found nor updated; only copies of it, named
		// "AngryBob(Clone)", act in the level. The children are added in this order: luch 0,
		// zvezdaPos 1, vzriv 2, model 3 (holding three nested kost bones), vzriv2 4. Inserting
		// another child would shift these indices.
		GameObject bob = Dvijok.Prefab(Obj("AngryBob", null, typeof(Rigidbody), typeof(Animator)));
		Korobka(bob, 0.8f, 1, 0.8f);
		GoGoBob g = bob.AddComponent<GoGoBob>();
		g.noBonus = 1 << Zemlya;
		g.maska_vpered_reverse = 1 << Stena;
		g.maska = 1 << Vrag;
		g.effectPrijka = Obj("luch", bob.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		g.zvezdaPos = Obj("zvezdaPos", bob.transform, 0, 0, 0.6f).transform;
		g.vzriv = Neaktivnii(Obj("vzriv", bob.transform)).transform;
		Obj("kost", Obj("kost", Obj("kost", Obj("model", bob.transform).transform).transform).transform);
		g.vzriv2 = Neaktivnii(Obj("vzriv2", bob.transform)).transform;
		GameObject zvezda = Dvijok.Prefab(Obj("zvezda", null, typeof(Rigidbody), typeof(zvezda)));
		// The star's box starts disabled, and Dvijok.Kasania gathers only enabled boxes, so the
		// template raises no trigger or collision messages.
		Korobka(zvezda, 0.5f, 0.5f, 0.5f).enabled = false;
		g.snarad_zvezda = zvezda.transform;
		return bob;
	}

	/// <summary>
	/// Placed under struktura at (x, 1, 1.2) with a 1×2×1 trigger tagged checkpoint. Child 0 is
	/// sekcia (inactive); child 1 is spawn, half a unit below the centre. With Struktura at the
	/// origin, that puts spawn at world (x, 0.5, 1.2).
	/// </summary>
	static GameObject Checkpoint(string imya, Transform struktura, float x)
	{
		GameObject cp = Obj(imya, struktura, x, 1, 1.2f);
		Korobka(cp, 1, 2, 1, true, "checkpoint");
		Neaktivnii(Obj("sekcia", cp.transform));
		Obj("spawn", cp.transform, 0, -0.5f, 0);
		return cp;
	}

	/// <summary>
	/// Scene 1: the camera, the HUD that GoGoBob finds, two checkpoints and a finish under Struktura, the
	/// ground, a coin and a star, and Menuha.
	/// </summary>
	public static void Uroven()
	{
		GameObject cam = Kamera(3, 2, -8);
		cam.AddComponent<perezapuskUrovna>().enabled = false;
		Menuha m = Obj("Menu").AddComponent<Menuha>();
		m.menuInterfeisa = Obj("interface");
		Transform hud = m.menuInterfeisa.transform;
		// The order of the HUD children is read by index in Zapusk.Ekran: A 0, B 1, coins 2, Jizni
		// 3, pauza 4.
		Obj("A", hud, typeof(EventTrigger));
		Obj("B", hud, typeof(EventTrigger), typeof(Image));
		GameObject coins = Obj("coins", hud);
		Obj("coins1", coins.transform, typeof(Text));
		Obj("coins2", coins.transform, typeof(Text));
		GameObject jizni = Obj("Jizni", hud);
		for (int i = 1; i <= 3; i++) Obj("jizn" + i, jizni.transform);
		Obj("pauza", hud);
		m.menuViigrash = Obj("viigrash");
		Obj("Vig1", m.menuViigrash.transform, typeof(Text));
		Obj("Vig2", m.menuViigrash.transform, typeof(Text));
		m.menuProigrish = Obj("proigrish");
		m.menuPausi = Neaktivnii(Obj("pausa"));
		save_optimisations s = Obj("Struktura").AddComponent<save_optimisations>();
		// bob is the prefab's transform, not a spawned hero.
		s.bob = Bob().transform;
		s.checkpointi = new[] { Checkpoint("0", s.transform, 0).transform, Checkpoint("1", s.transform, 8).transform };
		// The finish carries the same checkpoint tag but is not in checkpointi.
		Korobka(Obj("finish", null, 12, 1, 1.2f), 1, 2, 1, true, "checkpoint");
		// A box 40 wide centred at x 12 spans x from -8 to 32. Its top face is at y 0 and its
		// depth of 3 covers z from -0.3 to 2.7, so the row at z 1.2 stands on it.
		Korobka(Obj("zemlya", null, 12, -0.5f, 1.2f), 40, 1, 3).gameObject.layer = Zemlya;
		Korobka(Obj("monetka", null, 3, 0.5f, 1.2f, typeof(monetka)), 0.5f, 0.5f, 0.5f, true, "coin");
		Korobka(Obj("zvezdochka", null, 5, 0.5f, 1.2f, typeof(zvezda_podobr)), 0.5f, 0.5f, 0.5f, true, "zvezda");
	}
}
