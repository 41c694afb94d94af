using System;
using UnityEngine;

/// <summary>
/// The enemies as a level holds them, each at (x, y): a root with its rigidbody and a solid box tagged for
/// the thrown star, and the tagged parts at the depths that GoGoBob and the enemy scripts reach.
/// </summary>
public static class Vragi
{
	static GameObject Koren(string imya, string tag, float x, float y, params Type[] komponenty)
	{
		GameObject go = Sceny.Obj(imya, null, x, y, 1.2f, komponenty);
		Sceny.Korobka(go, 0.6f, 0.6f, 0.6f, false, tag);
		return go;
	}

	public static GameObject Trigger(string imya, Transform roditel, string tag, float x = 0, float y = 0, int sloi = 0)
	{
		GameObject go = Sceny.Obj(imya, roditel, x, y, 0);
		Sceny.Korobka(go, 0.6f, 0.6f, 0.6f, true, tag);
		go.layer = sloi;
		return go;
	}

	static Transform Model(GameObject koren, params string[] chasti)
	{
		Transform m = Sceny.Obj("model", koren.transform, typeof(Animator)).transform;
		foreach (string c in chasti) Sceny.Obj(c, m);
		return m;
	}

	// Model child 0 holds the shell, 1 the spikes (on the enemy layer, dx from the root), 2 and 3 parts that its deaths remove.
	public static ulitka Ulitka(float x, float y, float dx = 0)
	{
		GameObject u = Koren("ulitka", "ulitka", x, y, typeof(Rigidbody));
		Transform m = Model(u);
		Trigger("pancer", m, "ul_pancer");
		Trigger("shipi", m, "ul_shipi", dx, 0, Sceny.Vrag);
		Sceny.Obj("glaza", m);
		Sceny.Obj("rojki", m);
		ulitka k = u.AddComponent<ulitka>();
		k.maskaa = 1 << Sceny.Stena;
		return k;
	}

	public static riba1 Riba(float x, float y, float dx = 0)
	{
		GameObject r = Koren("riba", "riba", x, y, typeof(Rigidbody));
		Transform m = Model(r);
		Trigger("konec", m, "riba_konec");
		Trigger("zubi", m, "riba_zubi", dx, 0, Sceny.Vrag);
		Sceny.Obj("plavnik", m);
		Sceny.Obj("glaz", m);
		riba1 k = r.AddComponent<riba1>();
		k.maskaa = 1 << Sceny.Stena;
		return k;
	}

	public static cherepaha Cherepaha(float x, float y)
	{
		GameObject c = Koren("cherepaha", "cherepaha", x, y, typeof(Rigidbody));
		Model(c, "golova", "lapi");
		cherepaha k = c.AddComponent<cherepaha>();
		k.maskaa = 1 << Sceny.Stena;
		return k;
	}

	// The dome tagged "medusa" is four levels down, its tentacles five.
	public static medusa Medusa(float x, float y, Vector3 napravl)
	{
		GameObject m = Koren("medusa", "medusa", x, y, typeof(Rigidbody));
		Transform kupol = Trigger("kupol", Pomosh.Cep(Sceny.Obj("telo", m.transform, typeof(Animation)).transform, 2), "medusa").transform;
		Sceny.Obj("shupaltsa", kupol);
		m.GetComponent<Rigidbody>().isKinematic = true;
		m.GetComponent<Rigidbody>().useGravity = false;
		medusa k = m.AddComponent<medusa>();
		k.napravl = napravl;
		k.maskaa = 1 << Sceny.Stena;
		return k;
	}

	// The head three levels down, the mouth five; the spit is a prefab.
	public static gusenica_scr Gusenica(float x, float y)
	{
		GameObject g = Koren("gusenica", "gusenica", x, y, typeof(Rigidbody), typeof(Animator));
		g.GetComponent<Animator>().enabled = false;
		g.GetComponent<Rigidbody>().isKinematic = true;
		Pomosh.Cep(Trigger("golova", Pomosh.Cep(g.transform, 2), "gusenica").transform, 2, "rot").localPosition = new Vector3(-0.6f, 0, 0);
		gusenica_scr k = g.AddComponent<gusenica_scr>();
		k.ojidanie = 1;
		GameObject plevok = Dvijok.Prefab(Sceny.Obj("plevok", null, typeof(Rigidbody), typeof(guseneca_plevok)));
		Sceny.Korobka(plevok, 0.2f, 0.2f, 0.2f);
		plevok.GetComponent<Rigidbody>().isKinematic = true;
		k.plevok = plevok.transform;
		return k;
	}

	public static ribaSTrubiDestroy RibaSTrubi(float x, float y)
	{
		GameObject t = Sceny.Obj("truba", null, x, y, 1.2f);
		Sceny.Korobka(t, 0.6f, 0.6f, 0.6f, false, "ribaSTrubi");
		ribaSTrubiDestroy d = t.AddComponent<ribaSTrubiDestroy>();
		d.enabled = false;
		d.ribka = Sceny.Obj("ribka", t.transform, typeof(Animator), typeof(Rigidbody));
		d.ribka.GetComponent<Rigidbody>().isKinematic = true;
		d.armatu = Sceny.Obj("armatura", t.transform);
		return d;
	}

	// The octopus: its parts tagged "osminog" (a trigger to stomp, a solid box for the star) eight levels down.
	public static Boss_Osminog Osminog(float x, float y)
	{
		GameObject b = Sceny.Obj("bossOsminog", null, x, y, 1.2f);
		Transform glubina = Pomosh.Cep(Sceny.Obj("osminog", b.transform, typeof(Animator)).transform, 6);
		Trigger("golova", glubina, "osminog");
		Sceny.Korobka(Sceny.Obj("telo", glubina), 0.6f, 0.6f, 0.6f, false, "osminog");
		Boss_Osminog k = b.AddComponent<Boss_Osminog>();
		k.golova = Sceny.Obj("glaza", b.transform).transform;
		k.smalaJiznei = (RectTransform)Sceny.Obj("smalaOsminoga", null, typeof(RectTransform)).transform;
		k.shupaltsePr = Sceny.Obj("shupaltsePr", null, x + 2, -5.21f, 1.2f, typeof(Animator)).transform;
		k.shupaltseLv = Sceny.Obj("shupaltseLv", null, x - 2, -5.21f, 1.2f, typeof(Animator)).transform;
		k.shupaltsePr.gameObject.SetActive(false);
		k.shupaltseLv.gameObject.SetActive(false);
		k.stenaLev = Sceny.Obj("stenaLev", null, x - 6, 5, 1.2f).transform;
		k.stenaPrav = Sceny.Obj("stenaPrav", null, x + 6, 5, 1.2f).transform;
		return k;
	}

	// The star boss: the part tagged "boss_zvezda" to stomp three levels down, above it; its biting trigger in front.
	public static boss_zvezda BossZvezda(float x, float y)
	{
		GameObject b = Koren("bossZvezda", "boss_zvezda", x, y, typeof(Rigidbody));
		Transform telo = Telo(b);
		Trigger("verh", telo, "boss_zvezda", 0, 1);
		boss_zvezda k = b.AddComponent<boss_zvezda>();
		k.collBosstrig = Trigger("zubi", b.transform, "riba_zubi").GetComponent<BoxCollider>();
		k.smalaJiznei = (RectTransform)Sceny.Obj("smalaZvezdi", null, typeof(RectTransform)).transform;
		k.stolb_otkr = Sceny.Obj("stolb").transform;
		return k;
	}

	public static boss_zvezda_decor Decor(float x, float y, boss_zvezda natural)
	{
		GameObject d = Koren("decor", "boss_zvezda", x, y, typeof(Rigidbody));
		Telo(d);
		boss_zvezda_decor k = d.AddComponent<boss_zvezda_decor>();
		k.zvezda_Natural = natural.transform;
		return k;
	}

	static Transform Telo(GameObject koren)
	{
		Transform telo = Sceny.Obj("telo", Model(koren), typeof(MeshRenderer)).transform;
		telo.GetComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		return telo;
	}
}
