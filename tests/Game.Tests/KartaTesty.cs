/*
 * Drives the map scene, the bonus purchase panel and the intro cutscene through built scenes and
 * stepped frames, checking what shows and which build index becomes active. Pomosh.Zagruzit wipes
 * PlayerPrefs, so each case writes its saves after the load and before the first frame step.
 * Dvijok.Scena gives other scene numbers a name and an empty builder, so the loads the game makes
 * can be followed through Scena.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level map, the bonus purchase and the intro cutscene.
/// </summary>
public class KartaTesty
{
	static int Scena => SceneManager.GetActiveScene().buildIndex;
	/// <summary>
	/// Reads the child's own active flag, whether or not its parents are active.
	/// </summary>
	static bool Aktiven(Transform t, int rebenok) => t.GetChild(rebenok).gameObject.activeSelf;

	// The map after a launch that is not the first, with proideno levels done and the keys set.
	static karta Karta(int proideno, params string[] klyuchi)
	{
		Pomosh.Zagruzit(0, "karta", Sceny.Karta);
		// Without firstRaz the map leads into scene 24 on its first frame, as KartaOtkrivaetUrovni
		// shows.
		PlayerPrefs.SetInt("firstRaz", 1);
		PlayerPrefs.SetInt("proideno", proideno);
		foreach (string k in klyuchi) PlayerPrefs.SetInt(k, 1);
		Pomosh.Kadri(1);
		return Pomosh.Naiti<karta>("karta");
	}

	[Fact]
	public void KartaOtkrivaetUrovni()
	{
		Dvijok.Scena(24, "katscena1", () => { });
		Dvijok.Scena(3, "uroven3", () => { });
		Pomosh.Zagruzit(0, "karta", Sceny.Karta);
		Pomosh.Kadri(1);
		Assert.Equal(24, Scena);
		SceneManager.LoadScene(0);
		Pomosh.Kadri(2);
		Assert.Equal(0, Scena);
		Assert.False(Pomosh.Vidno("blackBackground"));
		karta k = Karta(5);
		// With proideno 5, points 0–4 are clickable, and paths and done-marks (child 3) show for
		// points 0–3. Only point 4, the next one, has its ring (child 1).
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal(i < 5, k.tochki[i].GetComponent<Button>().interactable);
			Assert.Equal(i < 4, k.dorojki[i].gameObject.activeSelf);
			Assert.Equal(i < 4, Aktiven(k.tochki[i], 3));
			Assert.Equal(i == 4, Aktiven(k.tochki[i], 1));
		}
		Assert.Same(k.tochki[4].GetChild(1), k.kolco);
		Pomosh.Kadri(10);
		Assert.Equal(1.22f, k.kolco.localScale.x, 3);
		// Loading shows 'loadiing' and keeps scene 0 for four frames; scene 3 is active after six.
		k.LoadSceneNomer(3);
		Assert.True(Pomosh.Vidno("loadiing"));
		Pomosh.Kadri(4);
		Assert.Equal(0, Scena);
		Pomosh.Kadri(2);
		Assert.Equal(3, Scena);
	}

	[Fact]
	public void BonusnieSlotiIStranici()
	{
		int[] proideno = { 3, 4, 8, 12 };
		// proideno 3, 4, 8 and 12 open 0, 1, 2 and 3 bonus slots: slot i is clickable, and shows
		// child 0 without child 1, only when i < p.
		for (int p = 0; p < 4; p++)
		{
			Transform bonus = Karta(proideno[p], "kuplen2", "proiden3").bonusnieUrovni;
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(i < p, bonus.GetChild(i).GetComponent<Button>().interactable);
				Assert.Equal(i < p, Aktiven(bonus.GetChild(i), 0) && !Aktiven(bonus.GetChild(i), 1));
			}
			Assert.True(Aktiven(bonus.GetChild(2), 3));
			Assert.False(Aktiven(bonus.GetChild(1), 2));
		}
		// At proideno 13 the map turns to page 2 in 55 frames, hides karta1 five frames later and
		// saves NomerKarti 2, which a reload keeps.
		karta k = Karta(13);
		Pomosh.Kadri(55);
		Assert.Equal(new Vector3(-1024, 0, 28), k.karta1.localPosition);
		Assert.Equal(new Vector3(0, 0, 28), k.karta2.localPosition);
		Pomosh.Kadri(5);
		Assert.False(k.karta1.gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("NomerKarti"));
		SceneManager.LoadScene(0);
		Pomosh.Kadri(2);
		k = Pomosh.Naiti<karta>("karta");
		Assert.Equal(new Vector3(-1024, 0, 28), k.karta1.localPosition);
		Assert.False(k.pravBtn.interactable);
		k.Vlevo();
		Assert.Equal(1, PlayerPrefs.GetInt("NomerKarti"));
		k = Karta(23);
		Assert.All(k.tochki, t => Assert.True(Aktiven(t, 3) && !Aktiven(t, 1)));
		Pomosh.Kadri(10);
		Assert.Equal(1, k.tochki[21].GetChild(1).localScale.x);
	}

	[Fact]
	public void PokupkaBonusa()
	{
		Dvijok.Scena(23, "bonus", () => { });
		// Prices are 60, 70, 80 and ball counts 2, 1, 1. One coin short keeps the buy button off,
		// and price + 5 leaves exactly 5 coins after Pokupka.
		int[] ceny = { 60, 70, 80 }, shari = { 2, 1, 1 };
		for (int n = 1; n <= 3; n++)
		{
			karta k = Karta(12);
			Transform panel = k.panelPokupki.transform;
			Button kupit = panel.GetChild(3).GetComponent<Button>();
			PlayerPrefs.SetInt("coins", ceny[n - 1] - 1);
			k.OpenBonusUroven(n);
			Assert.True(k.panelPokupki.activeSelf);
			Assert.Equal(ceny[n - 1].ToString(), panel.GetChild(0).GetChild(0).GetComponent<Text>().text);
			Assert.Equal((ceny[n - 1] - 1).ToString(), panel.GetChild(1).GetChild(0).GetComponent<Text>().text);
			Assert.False(kupit.interactable);
			PlayerPrefs.SetInt("coins", ceny[n - 1] + 5);
			k.OpenBonusUroven(n);
			Assert.True(kupit.interactable);
			k.Pokupka();
			// Once bought, the slot's child 2 is off and opening it again starts the level:
			// bonusLVLosn gets n - 1 and the ball count, and scene 23 loads within six frames.
			Assert.False(k.panelPokupki.activeSelf || Aktiven(k.bonusnieUrovni.GetChild(n - 1), 2));
			Assert.Equal(5, PlayerPrefs.GetInt("coins"));
			k.OpenBonusUroven(n);
			Assert.Equal(n - 1, bonusLVLosn.nomerUrovnaBonus);
			Assert.Equal(shari[n - 1], bonusLVLosn.kolichestvoSharow);
			Pomosh.Kadri(6);
			Assert.Equal(23, Scena);
		}
	}

	[Fact]
	public void Katscena()
	{
		Dvijok.Scena(0, "karta", () => { });
		Pomosh.Zagruzit(24, "katscena1", Sceny.Katscena);
		katscena1 k = Pomosh.Naiti<katscena1>("mag");
		Animator mag = k.GetComponent<Animator>(), cam = k.cam.GetComponent<Animator>();
		// At 0.02 s a frame, 160 frames is 3.2 s: the mage animates and both backgrounds fade to
		// the same alpha, between 0.75 and 0.8.
		Pomosh.Kadri(160);
		Assert.True(mag.enabled);
		Assert.InRange(k.blackfone.color.a, 0.75f, 0.8f);
		Assert.Equal(k.blackfone.color.a, k.textfone1.color.a);
		Pomosh.Kadri(150);
		Assert.True(k.effect1.activeSelf);
		Assert.Equal(1, mag.GetFloat("kladet"));
		// Beret shows gubka, dinamit and rogi in turn, and Kladet leaves each with no parent.
		foreach (Transform vesh in new[] { k.gubka, k.dinamit, k.rogi })
		{
			k.Beret();
			Assert.True(vesh.gameObject.activeSelf);
			k.Kladet();
			Assert.Null(vesh.parent);
		}
		Assert.Equal(0, mag.GetFloat("kladet"));
		Pomosh.Kadri(10);
		Assert.Equal(0.8f, k.gubka.position.y, 3);
		Pomosh.Kadri(225);
		Assert.True(k.resunok.gameObject.activeSelf && k.iskriEF.isPlaying);
		Assert.Equal(1, mag.GetFloat("pokaz1"));
		Assert.Equal(1, k.bobanim.GetFloat("go"));
		Assert.Equal(new Vector3(1, 1, 1), k.bob.localScale);
		Pomosh.Kadri(75);
		Assert.True(cam.enabled);
		Pomosh.Kadri(100);
		Assert.Equal(1, cam.GetFloat("karta"));
		Pomosh.Kadri(320);
		Assert.Equal(0, Scena);
		// Skipnut reaches scene 0 in one frame, against 1040 frames for the full run
		// (160+150+10+225+75+100+320).
		Pomosh.Zagruzit(24, "katscena1", Sceny.Katscena);
		Pomosh.Naiti<katscena1>("mag").Skipnut();
		Pomosh.Kadri(1);
		Assert.Equal(0, Scena);
	}
}
