/*
 * Registers the three scene builders and loads scene 0. It then alternates runs of fixed 0.02 s
 * frames with direct calls that stand in for taps, clicks and held axes. After each run, Kadri
 * prints the step's description next to Ekran's summary of the active scene. Ekran finds objects
 * by name and by child index, so it depends on the layout Sceny builds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays a first launch from scene 0 the way the engine runs the game: builds each scene that loads,
/// steps frames of 0.02 s, gives input, and prints one line per step with what the screen shows.
/// </summary>
public static class Zapusk
{
	public static void Main()
	{
		Dvijok.Scena(0, "karta", Sceny.Karta);
		Dvijok.Scena(24, "katscena1", Sceny.Katscena);
		Dvijok.Scena(1, "uroven1", Sceny.Uroven);
		SceneManager.LoadScene(0);
		Kadri(2, "the game starts at the map, which sends a first launch to the intro");
		// 170 frames of 0.02 s come to 3.4 s.
		Kadri(170, "the intro fades in");
		GameObject.Find("mag").GetComponent<katscena1>().Skipnut();
		Kadri(2, "Skip brings the map back");
		GameObject.Find("karta").GetComponent<karta>().LoadSceneNomer(1);
		Kadri(1, "a tap on level 1's point shows the loading overlay");
		// Five frames of 0.02 s make up the 0.1 s delay.
		Kadri(5, "0.1 s later level 1 loads and the hero is spawned");
		Dvijok.Os("Horizontal", 1);
		Kadri(10, "the hero walks right with the axis held");
		Dvijok.Mysh(0, true, Vector3.zero);
		Kadri(1, "a left click jumps");
		Kadri(15, "the hero picks up the coin");
		Kadri(20, "and the star");
		Kadri(30, "passes checkpoint 1");
		Kadri(40, "and reaches the finish");
		Dvijok.Os("Horizontal", 0);
		Menuha menuha = GameObject.Find("Menu").GetComponent<Menuha>();
		menuha.ZapisProidennogoUrovna();
		menuha.LoadSceneNomer(0);
		Kadri(2, "the win menu's button records progress and goes back to the map");
	}

	static void Kadri(int skolko, string chto)
	{
		for (int i = 0; i < skolko; i++) Dvijok.Kadr(0.02f);
		// PadRight(70) lines up the screen column; a longer description is not cut, it only pushes
		// the column right.
		Console.WriteLine(chto.PadRight(70) + "| " + Ekran());
	}

	static string Ekran()
	{
		Scene s = SceneManager.GetActiveScene();
		string e = "scene " + s.buildIndex + " " + s.name;
		if (s.buildIndex == 0)
		{
			karta k = GameObject.Find("karta").GetComponent<karta>();
			// Substring(6) drops the six letters of "tochka", so "tochka1" prints as 1.
			e += ": open level points " + string.Join(" ", k.tochki.Where(t => t.GetComponent<Button>().interactable).Select(t => t.name.Substring(6)));
			// loadiing is created inactive in Sceny.Karta, so "loading" appears only once
			// something turns it on and Find returns it.
			e += GameObject.Find("loadiing") != null ? ", loading" : "";
		}
		else if (s.buildIndex == 24)
		{
			e += ": black fade alpha " + GameObject.Find("blackfone").GetComponent<Image>().color.a.ToString("0.00");
		}
		else
		{
			Menuha m = GameObject.Find("Menu").GetComponent<Menuha>();
			Transform hud = m.menuInterfeisa.transform;
			GameObject bob = GameObject.Find("AngryBob(Clone)");
			// Child 2 is coins; its two Text children are printed as first/second.
			e += ": coins " + hud.GetChild(2).GetChild(0).GetComponent<Text>().text + "/" + hud.GetChild(2).GetChild(1).GetComponent<Text>().text;
			// Counts the active jizn children under Jizni, child 3; the result ranges from 0 to 3.
			e += ", hearts " + Enumerable.Range(0, 3).Count(i => hud.GetChild(3).GetChild(i).gameObject.activeSelf);
			e += ", throw button alpha " + hud.GetChild(1).GetComponent<Image>().color.a.ToString("0.00");
			// Takes the first active menu in the order interface, win, lose, pause. First throws
			// InvalidOperationException if none of the four is active.
			e += ", menu " + new[] { m.menuInterfeisa, m.menuViigrash, m.menuProigrish, m.menuPausi }.First(g => g.activeSelf).name;
			e += m.menuViigrash.activeSelf ? " with coins " + m.menuViigrash.transform.GetChild(0).GetComponent<Text>().text : "";
			// Only a spawned copy matches this name; the prefab is named AngryBob.
			e += bob != null ? ", hero x " + bob.transform.position.x.ToString("0.0") : "";
		}
		return e;
	}
}
