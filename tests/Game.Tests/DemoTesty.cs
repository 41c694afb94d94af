/*
 * Two tests drive demo scenes built by hand. In the ad demo, each button gets
 * SendMessage("OnMouseDown"), and what the ad scripts print to the console is captured and
 * compared line by line. In the effects browser, arrow keys, mouse drags, touches and Space go in
 * through Dvijok. The test then reads the two Text labels and checks whether the current effect
 * clone was spawned anew.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The ad plugin demo and the effects browser.
/// </summary>
public class DemoTesty
{
	/// <summary>
	/// The console is sent back to a fresh standard-output writer with AutoFlush, and carriage
	/// returns are dropped so the "\n"-joined expectation matches on any platform.
	/// </summary>
	static string Vivod(Action deistvie)
	{
		var vivod = new StringWriter();
		Console.SetOut(vivod);
		deistvie();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		return vivod.ToString().Replace("\r", "");
	}

	[Fact]
	public void Reklama()
	{
		string[] knopki = { "clickToShowBanner", "clickToHideBanner", "clickToShowMargin", "clickToShowMarginAndThenAlign", "clickToShowRules", "clicktoloadinterstitial" };
		Pomosh.Zagruzit(40, "reklama", () =>
		{
			Sceny.Obj("admob", null, typeof(AdmobMIRETRA), typeof(AdmobMIRETRA_Interstitial));
			// Each button name is also a class name, looked up in the Game assembly and placed on
			// an object of that name.
			foreach (string k in knopki) Sceny.Obj(k, null, Type.GetType(k + ", Game"));
		});
		Pomosh.Kadri(1);
		string v = Vivod(() => { foreach (string k in knopki) GameObject.Find(k).SendMessage("OnMouseDown"); });
		// The empty last element gives the trailing newline of the final WriteLine.
		Assert.Equal(string.Join("\n",
			"AdmobMIRETRA._showBanner", "AndroidJavaObject admob.admob(You've just clicked showBanner, 0)",
			"AdmobMIRETRA._hideBanner", "AndroidJavaObject admob.admob(You've just clicked hideBanner, 0)",
			"AdmobMIRETRA.setMargins 0.3 0.3", "AndroidJavaObject admob.admob(You've just clicked margin, 0)",
			"AdmobMIRETRA.setMargins 0.1 0", "AdmobMIRETRA.setRules ALIGN_PARENT_BOTTOM 1", "AndroidJavaObject admob.admob(You've just clicked margin&align, 0)",
			"AdmobMIRETRA.setRules ALIGN_PARENT_LEFT CENTER_VERTICAL 2", "AndroidJavaObject admob.admob(You've just clicked rules, 0)",
			"AdmobMIRETRA_Interstitial._showInterstitialImmediately", "AndroidJavaObject admob.admob(this text show when AdOpened, 1)", ""), v);
		UnityEngine.Object.Destroy(GameObject.Find("admob"));
		Pomosh.Kadri(1);
		// Once admob is destroyed and a frame has passed, the margin button prints nothing at all.
		Assert.Equal("", Vivod(() => GameObject.Find("clickToShowMargin").SendMessage("OnMouseDown")));
	}

	[Fact]
	public void Effekti()
	{
		string[] kategorii = { "FIRE", "WATER", "WIND", "EARTH", "THUNDER", "ICE", "LIGHT", "DARKNESS" };
		GE_Elementals_Demo demo = null;
		Pomosh.Zagruzit(41, "effekti", () =>
		{
			Sceny.Obj("Text Category_Name", null, typeof(Text));
			Sceny.Obj("Text Particle_Name", null, typeof(Text));
			demo = Sceny.Obj("demo").AddComponent<GE_Elementals_Demo>();
			GameObject[][] spiski = new GameObject[8][];
			for (int k = 1; k < 8; k++)
			{
				spiski[k] = new GameObject[3];
				// The prefab mark hides the originals from GameObject.Find, so only their
				// "(Clone)" copies can be found. Lists 1 to 7 hold three effects each, such as
				// water0 to water2.
				for (int e = 0; e < 3; e++) spiski[k][e] = Dvijok.Prefab(Sceny.Obj(kategorii[k].ToLower() + e));
			}
			// Fire gets an empty list, so FIRE shows with an empty particle name, "FIRE ".
			demo.m_PrefabListFire = new GameObject[0];
			demo.m_PrefabListWater = spiski[1];
			demo.m_PrefabListWind = spiski[2];
			demo.m_PrefabListEarth = spiski[3];
			demo.m_PrefabListThunder = spiski[4];
			demo.m_PrefabListIce = spiski[5];
			demo.m_PrefabListLight = spiski[6];
			demo.m_PrefabListDarkness = spiski[7];
		});
		Func<string> nadpis = () => Pomosh.Naiti<Text>("Text Category_Name").text + " " + Pomosh.Naiti<Text>("Text Particle_Name").text;
		Action<KeyCode> klavisha = k =>
		{
			Dvijok.Klavisha(k);
			Pomosh.Kadri(1);
		};
		Pomosh.Kadri(1);
		Assert.Equal("FIRE ", nadpis());
		klavisha(KeyCode.DownArrow);
		Assert.Equal("WATER (1/3) water0", nadpis());
		klavisha(KeyCode.UpArrow);
		Assert.Equal("FIRE ", nadpis());
		Assert.False(Pomosh.Vidno("water0(Clone)"));
		klavisha(KeyCode.LeftArrow);
		// Left does nothing visible on the empty fire list, and Up wraps from FIRE to DARKNESS,
		// the last category.
		klavisha(KeyCode.UpArrow);
		Assert.Equal("DARKNESS (1/3) darkness0", nadpis());
		klavisha(KeyCode.LeftArrow);
		// Left wraps from 1/3 to 3/3, and two Rights then go 3 to 1 to 2.
		Assert.Equal("DARKNESS (3/3) darkness2", nadpis());
		klavisha(KeyCode.RightArrow);
		klavisha(KeyCode.RightArrow);
		Assert.Equal("DARKNESS (2/3) darkness1", nadpis());
		// The check is true only if the old clone is gone after one frame and a new clone with the
		// same name is showing, which means the effect was respawned.
		Func<bool> zanovo = () =>
		{
			GameObject bilo = GameObject.Find("darkness1(Clone)");
			Pomosh.Kadri(1);
			return bilo == null && Pomosh.Vidno("darkness1(Clone)");
		};
		// A drag of 2 pixels counts as a click and respawns the effect, while one of 90 pixels
		// does not.
		Dvijok.Mysh(0, true, new Vector3(10, 10, 0));
		Pomosh.Kadri(1);
		Dvijok.Mysh(0, false, new Vector3(12, 10, 0));
		Assert.True(zanovo());
		Dvijok.Mysh(0, true, new Vector3(10, 10, 0));
		Pomosh.Kadri(1);
		Dvijok.Mysh(0, false, new Vector3(100, 10, 0));
		Assert.False(zanovo());
		// Began then Ended respawns, while a Moved in between does not. Every phase but the last
		// gets its own frame, and the final Ended is handled in the check's frame.
		foreach (TouchPhase[] faza in new[] { new[] { TouchPhase.Began, TouchPhase.Ended }, new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended } })
		{
			for (int k = 0; k < faza.Length - 1; k++)
			{
				Dvijok.Kasaniya(new Touch { phase = faza[k] });
				Pomosh.Kadri(1);
			}
			Dvijok.Kasaniya(new Touch { phase = TouchPhase.Ended });
			Assert.Equal(faza.Length == 2, zanovo());
		}
		// The touches are cleared first, so only Space triggers the respawn checked here.
		Dvijok.Kasaniya();
		Dvijok.Klavisha(KeyCode.Space);
		Assert.True(zanovo());
	}
}
