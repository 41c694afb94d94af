/*
 * Drives the enemies built by Vragi through whole levels and checks the states that the enemy
 * scripts leave behind. Each test builds its scene through a lambda that Pomosh.Uroven or
 * Pomosh.Zagruzit runs, so enemies are caught in local variables assigned inside it. The test then
 * moves Bob, throws his star or calls boss methods, and lets frames pass with Pomosh.Kadri before
 * asserting. A destroyed Unity object compares equal to null, which is how removal is checked.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies: stomps, head-bumps and the thrown star; walking and swimming; the octopus and the star boss.
/// </summary>
public class VragiTesty
{
	/// <summary>
	/// Places Bob by hand and lets one frame pass, so the touch at the new spot counts before the
	/// caller's next assert.
	/// </summary>
	static void Tuda(GameObject bob, Vector3 kuda)
	{
		bob.transform.position = kuda;
		Pomosh.Kadri(1);
	}

	[Fact]
	public void PrijokNaUlitku()
	{
		ulitka u = null;
		// The spikes are set 3 units to the side of the root; the asserts below expect the stomp
		// to have taken place by the time Uroven returns, with no frames run by the test.
		GameObject bob = Pomosh.Uroven(() => u = Vragi.Ulitka(0, 0.5f, 3));
		Assert.False(u.enabled);
		Assert.Equal("ul_vdome", GameObject.Find("pancer").tag);
		Assert.False(Pomosh.Vidno("rojki"));
		Assert.Equal(1, u.transform.GetChild(0).GetComponent<Animator>().GetFloat("enter"));
		Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
		// Stepping away to x -3 and back onto the shell hides it and spins the snail; 81 frames
		// later the snail is gone.
		Tuda(bob, new Vector3(-3, 0.5f, 1.2f));
		Tuda(bob, new Vector3(0, 0.5f, 1.2f));
		Assert.False(Pomosh.Vidno("pancer"));
		Assert.Equal(60, u.GetComponent<Rigidbody>().angularVelocity.x);
		Pomosh.Kadri(81);
		Assert.False(Pomosh.Vidno("ulitka"));
	}

	[Fact]
	public void PrijkiNaDrugihVragov()
	{
		riba1 r = null;
		GameObject bob = Pomosh.Uroven(() => r = Vragi.Riba(0, 0.5f, 3));
		Assert.False(r.enabled || Pomosh.Vidno("plavnik") || Pomosh.Vidno("glaz"));
		Assert.Equal(30, r.GetComponent<Rigidbody>().angularVelocity.x);
		Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
		medusa m = null;
		// Each Uroven call builds a fresh level, so every enemy here is stomped on its own.
		Pomosh.Uroven(() => m = Vragi.Medusa(0, 0.5f, new Vector3(1, 0, 0)));
		Assert.False(Pomosh.Vidno("kupol") || m.transform.GetChild(0).GetComponent<Animation>().enabled);
		Assert.Equal(Vector3.zero, m.napravl);
		// A stomped jellyfish is expected to lose its kinematic, gravity-free setup and fall.
		Assert.True(!m.GetComponent<Rigidbody>().isKinematic && m.GetComponent<Rigidbody>().useGravity);
		gusenica_scr g = null;
		Pomosh.Uroven(() => g = Vragi.Gusenica(0, 0.5f));
		Assert.False(g.enabled || Pomosh.Naiti<BoxCollider>("golova").enabled || g.GetComponent<Rigidbody>().isKinematic);
		Pomosh.Kadri(161);
		Assert.False(Pomosh.Vidno("gusenica"));
		Boss_Osminog o = null;
		// The octopus's "golova" trigger sits eight levels down, so Bob is moved onto its world
		// position rather than onto the root.
		bob = Pomosh.Uroven(() => o = Vragi.Osminog(5, 15.5f));
		Tuda(bob, GameObject.Find("golova").transform.position);
		Assert.Equal(-44, o.smalaJiznei.localPosition.x);
		boss_zvezda z = null;
		bob = Pomosh.Uroven(() => z = Vragi.BossZvezda(5, 0.5f));
		Tuda(bob, GameObject.Find("verh").transform.position);
		Assert.Equal(-80, z.smalaJiznei.localPosition.x);
		Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
	}

	[Fact]
	public void UdarGolovoi()
	{
		riba1 r = null;
		ulitka u = null;
		GameObject bob = Pomosh.Uroven(() =>
		{
			// The stone at x 0 and the box at x 10 stand under enemies at y 2.5; switching off
			// "zemlya" lets Bob bump them from below.
			PrepyatstviaTesty.Kamen(0);
			r = Vragi.Riba(0, 2.5f);
			PrepyatstviaTesty.Korobka(10);
			u = Vragi.Ulitka(10, 2.5f);
		});
		GameObject.Find("zemlya").SetActive(false);
		Pomosh.Kadri(1);
		Assert.True(Pomosh.Naiti<kamenuka>("kamen").enabled);
		Assert.False(r.enabled);
		Tuda(bob, new Vector3(10, 0.5f, 1.2f));
		Assert.True(Pomosh.Naiti<korobka>("korobka").enabled);
		Assert.False(u.enabled || Pomosh.Vidno("glaza"));
		Assert.Equal(60, u.GetComponent<Rigidbody>().angularVelocity.x);
		// After a head-bump, unlike a stomp, Bob's vertical velocity is expected to be 0.
		Assert.Equal(0, bob.GetComponent<Rigidbody>().velocity.y);
	}

	[Fact]
	public void ZvezdaPopadaet()
	{
		// Builds a level, drops a copy of Bob's star prefab at (5, 0.5, 1.2), where each enemy
		// below is placed, and runs three frames.
		System.Func<System.Action, GameObject> brosit = postroit =>
		{
			GameObject bob = Pomosh.Uroven(postroit);
			Object.Instantiate(bob.GetComponent<GoGoBob>().snarad_zvezda, new Vector3(5, 0.5f, 1.2f), Quaternion.identity);
			Pomosh.Kadri(3);
			return bob;
		};
		ulitka u = null;
		brosit(() => u = Vragi.Ulitka(5, 0.5f));
		Assert.False(u.enabled || Pomosh.Vidno("glaza"));
		riba1 r = null;
		brosit(() => r = Vragi.Riba(5, 0.5f));
		Assert.False(r.enabled);
		medusa m = null;
		brosit(() => m = Vragi.Medusa(5, 0.5f, new Vector3(1, 0, 0)));
		Assert.Equal(Vector3.zero, m.napravl);
		ribaSTrubiDestroy t = null;
		brosit(() => t = Vragi.RibaSTrubi(5, 0.5f));
		// The pipe fish needs one more frame before its "armatura" child is hidden.
		Pomosh.Kadri(1);
		Assert.False(Pomosh.Vidno("armatura"));
		gusenica_scr g = null;
		brosit(() => g = Vragi.Gusenica(5, 0.5f));
		Assert.False(g.enabled || Pomosh.Naiti<BoxCollider>("golova").enabled);
		cherepaha c = null;
		brosit(() => c = Vragi.Cherepaha(5, 0.5f));
		Assert.False(c.enabled || Pomosh.Vidno("golova"));
		Assert.Equal(50, c.GetComponent<Rigidbody>().angularVelocity.x);
		Boss_Osminog o = null;
		brosit(() => o = Vragi.Osminog(5, 15.725f));
		Assert.Equal(-44, o.smalaJiznei.localPosition.x);
		boss_zvezda z = null;
		brosit(() => z = Vragi.BossZvezda(5, 0.5f));
		Assert.Equal(-80, z.smalaJiznei.localPosition.x);
		// z is reassigned to a boss at x 20, far from the star; the test expects the hit on the
		// decor at 4.5 to show on that boss's bar.
		brosit(() => Vragi.Decor(4.5f, 0.5f, z = Vragi.BossZvezda(20, 0.5f)));
		Assert.Equal(-80, z.smalaJiznei.localPosition.x);
	}

	[Fact]
	public void DvijenieVragov()
	{
		Component[] vragi = null;
		medusa v = null;
		Component[] padayut = null;
		medusa1 m1 = null;
		Decor_riba_plivet d = null;
		Pomosh.Zagruzit(2, "vragi", () =>
		{
			// Walls at x 3 and y 0, 5, 10 and 15 stand beside the four enemies in vragi; the
			// ceiling at y 23 is above the jellyfish that swims up from y 20.
			for (int i = 0; i < 4; i++) Sceny.Korobka(Sceny.Obj("stena", null, 3, i * 5, 1.2f), 1, 1, 1).gameObject.layer = Sceny.Stena;
			Sceny.Korobka(Sceny.Obj("potolok", null, 0, 23, 1.2f), 1, 1, 1).gameObject.layer = Sceny.Stena;
			vragi = new Component[] { Vragi.Ulitka(0, 0), Vragi.Riba(0, 5), Vragi.Cherepaha(0, 10), Vragi.Medusa(0, 15, new Vector3(1, 0, 0)) };
			// These enemies start at y -10 or -9 and are expected to be gone after a single frame.
			padayut = new Component[] { Vragi.Ulitka(0, -10), Vragi.Riba(0, -10), Vragi.Cherepaha(0, -10), Vragi.Medusa(0, -9, new Vector3(1, 0, 0)) };
			v = Vragi.Medusa(0, 20, new Vector3(0, 1, 0));
			m1 = Sceny.Obj("medusa1").AddComponent<medusa1>();
			Sceny.Obj("anim", m1.transform, typeof(Animator)).GetComponent<Animator>().SetFloat("speed", 1);
			m1.destr = 3;
			d = Sceny.Obj("riba_decor").AddComponent<Decor_riba_plivet>();
			d.razdestroit = 1;
		});
		Pomosh.Kadri(1);
		Assert.All(padayut, p => Assert.True(p == null));
		Pomosh.Kadri(74);
		float[] x75 = System.Array.ConvertAll(vragi, k => k.transform.position.x);
		float y75 = v.transform.position.y;
		Assert.Equal(-3, m1.transform.position.z, 2);
		Assert.True(d == null);
		Pomosh.Kadri(25);
		for (int i = 0; i < vragi.Length; i++)
		{
			// After 75 frames each enemy has moved right past x 1, toward its wall, and 25 frames
			// later it has moved back left by more than 0.2.
			Assert.True(x75[i] > 1);
			Assert.True(vragi[i].transform.position.x < x75[i] - 0.2f);
		}
		// Likewise the rising jellyfish has passed y 21 and then comes back down.
		Assert.True(y75 > 21 && v.transform.position.y < y75 - 0.2f);
		Pomosh.Kadri(52);
		// With destr set to 3, medusa1 is gone after 152 frames in all.
		Assert.True(m1 == null);
	}

	[Fact]
	public void GusenicaPlyuetsa()
	{
		gusenica_scr g = null;
		Pomosh.Zagruzit(2, "vragi", () =>
		{
			g = Vragi.Gusenica(0, 0);
			// A wall at x -5 stands on the side the mouth faces, which sits at local x -0.6.
			Sceny.Korobka(Sceny.Obj("stena", null, -5, 0, 1.2f), 1, 1, 1);
		});
		Animator a = g.GetComponent<Animator>();
		Pomosh.Kadri(1);
		Assert.True(g.enabled && !a.enabled);
		Pomosh.Kadri(52);
		Assert.True(a.enabled && !g.enabled);
		g.Vistrel();
		Rigidbody plevok = GameObject.Find("plevok(Clone)").GetComponent<Rigidbody>();
		// The spit starts at the mouth: x -0.6 and the root's z 1.2.
		Assert.Equal(new Vector3(-0.6f, 0, 1.2f), plevok.position);
		Pomosh.Kadri(25);
		// After 25 frames it has flown three units left, to x -3.6.
		Assert.Equal(-3.6f, plevok.position.x, 2);
		Assert.False(plevok.isKinematic);
		Pomosh.Kadri(10);
		Assert.True(plevok.isKinematic);
		Pomosh.Kadri(5);
		// It turns kinematic within 10 more frames and is destroyed 5 frames after that.
		Assert.True(plevok == null);
	}

	[Fact]
	public void BossOsminog()
	{
		Boss_Osminog b = null;
		GameObject bob = Pomosh.Uroven(() =>
		{
			b = Vragi.Osminog(5, 0);
			// The right tentacle gets a hitting script with a particle system and four stone
			// prefabs, since Vragi.Osminog gives it none.
			shupaltse_biet s = b.shupaltsePr.gameObject.AddComponent<shupaltse_biet>();
			s.pil = s.gameObject.AddComponent<ParticleSystem>();
			s.kamni = new Transform[4];
			for (int i = 0; i < 4; i++) s.kamni[i] = Dvijok.Prefab(Sceny.Obj("kamen", null, typeof(Rigidbody))).transform;
		});
		Transform pr = b.shupaltsePr, lv = b.shupaltseLv;
		// Although built at y 0, the boss starts near y -15 and rises to about -1.13 within 64
		// frames.
		Assert.InRange(b.transform.localPosition.y, -15, -14.5f);
		Pomosh.Kadri(64);
		Assert.Equal(-2.68f, b.stenaLev.position.y, 2);
		Assert.Equal(-1.13f, b.transform.localPosition.y, 2);
		Assert.True(pr.gameObject.activeSelf);
		Pomosh.Kadri(215);
		Assert.InRange(pr.position.x, -0.2f, 0.2f);
		Assert.Equal(1, pr.GetComponent<Animator>().GetFloat("udar"));
		pr.GetComponent<shupaltse_biet>().Udar();
		Transform kamen = GameObject.Find("kamen(Clone)").transform;
		Assert.InRange(kamen.position.x, 89.7f, 98.5f);
		Assert.InRange(kamen.position.y, 6, 14);
		for (int i = 0; i < 9; i++)
		{
			b.MinusJizn();
			b.MinusJizn();
			Assert.Equal(-44 * (i + 1), b.smalaJiznei.localPosition.x);
			// Each pass hits twice and moves the bar one -44 step; from i = 2, six hits and -132,
			// the left tentacle is shown too.
			Assert.Equal(i >= 2, lv.gameObject.activeSelf);
			Pomosh.Kadri(81);
		}
		Assert.Equal(1, b.transform.GetChild(0).GetComponent<Animator>().GetFloat("padaet"));
		Assert.True(b.transform.position.y < -10);
		Pomosh.Kadri(200);
		Assert.False(Pomosh.Vidno("bossOsminog"));
	}

	[Fact]
	public void BossZvezda()
	{
		boss_zvezda b = null;
		GameObject bob = Pomosh.Uroven(() =>
		{
			b = Vragi.BossZvezda(4, 0.5f);
			Sceny.Korobka(Sceny.Obj("kamen", null, 40, 0.5f, 1.2f, typeof(bossKamni_vbok)), 1, 1, 1);
			// The fish beside the stone is expected to be thrown up and back at (0, 12, -12) as
			// soon as the level is built.
			Sceny.Korobka(Sceny.Obj("riba", null, 40.5f, 0.5f, 1.2f, typeof(Rigidbody)), 1, 1, 1, false, "riba_zubi");
		});
		Assert.Equal(new Vector3(0, 12, -12), Pomosh.Naiti<Rigidbody>("riba").velocity);
		bob.transform.position = new Vector3(-30, 0.5f, 1.2f);
		Transform t = b.transform;
		Pomosh.Kadri(50);
		float x = t.position.x;
		Assert.InRange(x, 7.7f, 7.9f);
		Pomosh.Kadri(10);
		Assert.True(t.position.x < x);
		// A "riba_zubi" trigger at the boss retags its bite trigger and holds it still for over
		// 100 frames.
		Sceny.Korobka(Sceny.Obj("zubi_ribi", null, t.position.x, 0.5f, 1.2f), 1, 1, 1, true, "riba_zubi");
		Pomosh.Kadri(1);
		Assert.Equal("boss_zvezda", b.collBosstrig.tag);
		x = t.position.x;
		Pomosh.Kadri(100);
		Assert.Equal(x, t.position.x);
		Pomosh.Kadri(25);
		Assert.Equal("riba_zubi", b.collBosstrig.tag);
		b.MinusJizn();
		b.MinusJizn();
		// The two back-to-back hits move the bar one -80 step; each of the next two hits, 61
		// frames apart, adds another, reaching -240.
		Assert.Equal(-80, b.smalaJiznei.localPosition.x);
		Pomosh.Kadri(61);
		b.MinusJizn();
		Pomosh.Kadri(61);
		b.MinusJizn();
		Assert.Equal(-240, b.smalaJiznei.localPosition.x);
		bob.transform.position = new Vector3(60, 0.5f, 1.2f);
		Animator anim = t.GetChild(0).GetComponent<Animator>();
		Pomosh.Kadri(85);
		Assert.Equal(2, anim.speed);
		// Two star hits clear the bite trigger's tag; then the boss sinks 1 unit and its pillar 2
		// within 40 frames.
		b.MinusJiznZv();
		b.MinusJiznZv();
		Assert.Equal("Untagged", b.collBosstrig.tag);
		float y = t.position.y, stolb = b.stolb_otkr.position.y;
		Pomosh.Kadri(40);
		Assert.Equal(y - 1, t.position.y, 2);
		Assert.Equal(stolb - 2, b.stolb_otkr.position.y, 2);
		Pomosh.Kadri(170);
		Assert.False(Pomosh.Vidno("bossZvezda"));
	}
}
