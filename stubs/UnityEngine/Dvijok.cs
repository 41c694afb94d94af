// Stand-in for the Unity engine (not the engine): the host that does the engine's part for the example and the tests — frames, input, scenes, prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Dvijok
	{
		// The game runs on a device: Application.isEditor is false.
		public static bool naUstroistve;
		internal static readonly List<GameObject> vse = new List<GameObject>();
		internal static int zagruzit = -1;
		internal static Scene aktivnaya;
		static readonly Dictionary<int, (string imya, Action postroit)> sceny = new Dictionary<int, (string, Action)>();
		static readonly List<Ojidanie> vizovi = new List<Ojidanie>(), unichtojenia = new List<Ojidanie>();
		static readonly Dictionary<(Type, string, int), MethodInfo> metodi = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<(BoxCollider, BoxCollider)> kasania = new HashSet<(BoxCollider, BoxCollider)>();
		static int kadr;

		class Ojidanie
		{
			public Object kto;
			public string metod;
			public float ostalos;
			public int kadr;
		}

		// What builds scene nomer when it is loaded.
		public static void Scena(int nomer, string imya, Action postroit) => sceny[nomer] = (imya, postroit);
		internal static int NomerSceni(string imya) => sceny.First(s => s.Value.imya == imya).Key;

		// Keeps the object out of the scene: not found, not updated, only copied.
		public static GameObject Prefab(GameObject obj)
		{
			obj.prefab = true;
			return obj;
		}

		// Input for the next frame. The axis, the pointer, the touches and the tilt stay until set again;
		// a press, a release and a key let go last one frame.
		public static void Os(string imya, float znachenie) => Input.osi[imya] = znachenie;
		public static void Kasaniya(params Touch[] kasaniya) => Input.kasaniya = kasaniya;
		public static void Klavisha(KeyCode klavisha) => Input.klavishiVverh.Add(klavisha);
		public static void Naklon(Vector3 uskorenie) => Input.acceleration = uskorenie;

		public static void Mysh(int knopka, bool vniz, Vector3 polojenie)
		{
			Input.mousePosition = polojenie;
			(vniz ? Input.knopkiVniz : Input.knopkiVverh).Add(knopka);
		}

		// One frame: Start, Update, trigger and collision messages, Invoke, Destroy, scene load.
		public static void Kadr(float shag)
		{
			kadr++;
			Time.deltaTime = shag * Time.timeScale;
			for (bool novie = true; novie;)
			{
				novie = false;
				foreach (Behaviour b in Povedenia())
				{
					if (b.nachat || !b.enabled || !Jivoi(b)) continue;
					b.nachat = novie = true;
					Vizvat(b, "Start");
				}
			}
			foreach (Behaviour b in Povedenia())
			{
				if (b.nachat && b.enabled && Jivoi(b)) Vizvat(b, "Update");
			}
			Kasania();
			foreach (Ojidanie o in Proshlo(vizovi))
			{
				if (o.kto != null) Vizvat(o.kto, o.metod);
			}
			foreach (Ojidanie o in Proshlo(unichtojenia)) Ubrat(o.kto);
			if (zagruzit >= 0) Zagruzit();
			Input.knopkiVniz.Clear();
			Input.knopkiVverh.Clear();
			Input.klavishiVverh.Clear();
		}

		static List<Behaviour> Povedenia() => vse.ToArray().SelectMany(go => go.komponenty.OfType<Behaviour>()).ToList();
		static bool Jivoi(Component k) => !k.unichtojen && !k.gameObject.VneSceni && k.gameObject.activeInHierarchy;

		internal static List<BoxCollider> Korobki() =>
			vse.Where(go => !go.VneSceni && go.activeInHierarchy).SelectMany(go => go.komponenty.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

		// Lifecycle methods are found by name, private or not.
		internal static void Vizvat(Object kto, string imya, object arg = null)
		{
			int n = arg == null ? 0 : 1;
			Type t = kto.GetType();
			if (!metodi.TryGetValue((t, imya, n), out MethodInfo m))
			{
				for (Type x = t; x != null && m == null; x = x.BaseType)
				{
					m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == imya && mi.GetParameters().Length == n);
				}
				metodi[(t, imya, n)] = m;
			}
			try
			{
				m?.Invoke(kto, n == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		// Boxes that start or stop overlapping: trigger messages where one is a trigger, a collision where both are solid;
		// the boxes of one rigidbody are one body.
		static void Kasania()
		{
			List<BoxCollider> k = Korobki();
			Vector3[] min = k.Select(b => b.Min).ToArray(), max = k.Select(b => b.Max).ToArray();
			var seichas = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < k.Count; i++)
			{
				for (int j = i + 1; j < k.Count; j++)
				{
					BoxCollider a = k[i], b = k[j];
					if (a.Telo != null && a.Telo == b.Telo) continue;
					if (!(min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z)) continue;
					var para = a.nomer < b.nomer ? (a, b) : (b, a);
					seichas.Add(para);
					bool trigger = a.isTrigger || b.isTrigger;
					if (!kasania.Contains(para)) Soobshit(para, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					else if (trigger) Soobshit(para, "OnTriggerStay");
				}
			}
			foreach (var para in kasania)
			{
				if (!seichas.Contains(para) && (para.Item1.isTrigger || para.Item2.isTrigger) && k.Contains(para.Item1) && k.Contains(para.Item2))
				{
					Soobshit(para, "OnTriggerExit");
				}
			}
			kasania = seichas;
		}

		static void Soobshit((BoxCollider a, BoxCollider b) para, string imya)
		{
			Dostavit(para.a, para.b, imya);
			Dostavit(para.b, para.a, imya);
		}

		// To the box's object and to the object of the rigidbody it belongs to.
		static void Dostavit(Collider komu, Collider drugoi, string imya)
		{
			object arg = imya == "OnCollisionEnter" ? new Collision(drugoi) : drugoi;
			var objekti = new List<GameObject> { komu.gameObject };
			Rigidbody telo = komu.Telo;
			if (telo != null && telo.gameObject != komu.gameObject) objekti.Add(telo.gameObject);
			foreach (Component c in objekti.SelectMany(go => go.komponenty.ToArray())) Vizvat(c, imya, arg);
		}

		internal static void Zaplanirovat(MonoBehaviour kto, string metod, float cherez) =>
			vizovi.Add(new Ojidanie { kto = kto, metod = metod, ostalos = cherez, kadr = kadr });

		internal static void Unichtojit(Object obj, float cherez)
		{
			if (obj != null) unichtojenia.Add(new Ojidanie { kto = obj, ostalos = cherez, kadr = kadr });
		}

		// Waits run in scaled time, from the frame after they were set.
		static List<Ojidanie> Proshlo(List<Ojidanie> spisok)
		{
			var gotovo = new List<Ojidanie>();
			foreach (Ojidanie o in spisok.ToArray())
			{
				if (o.kadr < kadr) o.ostalos -= Time.deltaTime;
				if (o.ostalos > 0) continue;
				gotovo.Add(o);
				spisok.Remove(o);
			}
			return gotovo;
		}

		static void Ubrat(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				go.transform.Prikrepit(null);
				Pometit(go);
			}
			else if (obj is Component k && !(k is Transform))
			{
				k.gameObject.komponenty.Remove(k);
				k.unichtojen = true;
			}
		}

		static void Pometit(GameObject go)
		{
			go.unichtojen = true;
			vse.Remove(go);
			foreach (Component k in go.komponenty) k.unichtojen = true;
			foreach (Transform d in go.transform.deti) Pometit(d.gameObject);
		}

		// Every object of the scene goes, and the scene asked for is built.
		static void Zagruzit()
		{
			int n = zagruzit;
			zagruzit = -1;
			foreach (GameObject go in vse.ToArray()) Pometit(go);
			vizovi.Clear();
			unichtojenia.Clear();
			kasania.Clear();
			aktivnaya = new Scene { buildIndex = n, name = sceny[n].imya };
			sceny[n].postroit();
		}

		// A copy of the whole hierarchy, named "<name>(Clone)", with references inside it pointed at the copies.
		internal static T Kopia<T>(T original, Vector3? pos, Quaternion? rot) where T : Object
		{
			GameObject iz = original is Component c ? c.gameObject : original as GameObject;
			var karta = new Dictionary<Object, Object>();
			GameObject novi = Kopirovat(iz, karta);
			foreach (var para in karta)
			{
				if (para.Key is Component k && !(k is Transform)) Polya(k, (Component)para.Value, karta);
			}
			novi.name = iz.name + "(Clone)";
			novi.transform.localPosition = pos ?? iz.transform.position;
			novi.transform.localRotation = rot ?? iz.transform.rotation;
			return (T)karta[original];
		}

		static GameObject Kopirovat(GameObject iz, Dictionary<Object, Object> karta)
		{
			var novi = new GameObject(iz.name, iz.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]) { tag = iz.tag, layer = iz.layer };
			novi.SetActive(iz.activeSelf);
			karta[iz] = novi;
			karta[iz.transform] = novi.transform;
			novi.transform.localPosition = iz.transform.localPosition;
			novi.transform.localRotation = iz.transform.localRotation;
			novi.transform.localScale = iz.transform.localScale;
			foreach (Component k in iz.komponenty)
			{
				if (!(k is Transform)) karta[k] = novi.Dobavit((Component)Activator.CreateInstance(k.GetType(), true));
			}
			foreach (Transform d in iz.transform.deti) Kopirovat(d.gameObject, karta).transform.Prikrepit(novi.transform);
			return novi;
		}

		static void Polya(Component iz, Component v, Dictionary<Object, Object> karta)
		{
			for (Type t = iz.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(v, Znachenie(f.GetValue(iz), karta));
				}
			}
		}

		static object Znachenie(object z, Dictionary<Object, Object> karta)
		{
			if (z is Object o) return karta.TryGetValue(o, out Object n) ? n : o;
			if (z is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Znachenie(a.GetValue(i), karta), i);
				return b;
			}
			return z is ICollection && z.GetType().IsGenericType ? Activator.CreateInstance(z.GetType(), z) : z;
		}
	}
}
