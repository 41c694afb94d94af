using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for the tests: loads a freshly built scene, steps frames of 0.02 s, finds objects.
/// </summary>
public static class Pomosh
{
	// Loads scene nomer as postroit builds it, with empty saves and the game's statics as at launch; Start has not run yet.
	public static void Zagruzit(int nomer, string imya, Action postroit)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GoGoBob.ostalosHP = 3;
		GoGoBob.coins = 0;
		GoGoBob.zvezdochki = 0;
		typeof(GoGoBob).GetField("vzorvalsaLi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		save_optimisations.nomerPoint = 0;
		Dvijok.naUstroistve = false;
		Dvijok.Os("Horizontal", 0);
		Dvijok.Kasaniya();
		Dvijok.Naklon(Vector3.zero);
		Dvijok.Scena(nomer, imya, postroit);
		SceneManager.LoadScene(nomer);
		Dvijok.Kadr(0.02f);
	}

	public static void Kadri(int skolko)
	{
		for (int i = 0; i < skolko; i++) Dvijok.Kadr(0.02f);
	}

	// Level 1 of the example, with what dobavit adds to it, started: the hero is spawned.
	public static GameObject Uroven(Action dobavit = null)
	{
		Zagruzit(1, "uroven1", () => { Sceny.Uroven(); dobavit?.Invoke(); });
		Kadri(1);
		return GameObject.Find("AngryBob(Clone)");
	}

	public static T Naiti<T>(string imya) => GameObject.Find(imya).GetComponent<T>();
	public static bool Vidno(string imya) => GameObject.Find(imya) != null;

	// A chain of empty objects glubina deep under roditel; the deepest one.
	public static Transform Cep(Transform roditel, int glubina, string imya = "chast")
	{
		for (int i = 0; i < glubina; i++) roditel = Sceny.Obj(imya + i, roditel).transform;
		return roditel;
	}
}
