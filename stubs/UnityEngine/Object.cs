// Stand-in for the Unity engine (not the engine): objects, components, behaviours and transforms, with the engine's null rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool unichtojen;
		[NonSerialized] internal readonly int nomer = ++schetchik;
		static int schetchik;
		string imya;

		public virtual string name { get => imya; set => imya = value; }

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNet = (object)a == null || a.unichtojen, bNet = (object)b == null || b.unichtojen;
			return aNet || bNet ? aNet && bNet : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		/// <summary>
		/// Equals here is plain reference identity, so a destroyed object does not Equals null;
		/// Unity's Equals goes through the same null rule as the == operator.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => nomer;

		public static void Destroy(Object obj, float t = 0) => Dvijok.Unichtojit(obj, t);
		public static void DestroyObject(Object obj, float t = 0) => Dvijok.Unichtojit(obj, t);
		public static T Instantiate<T>(T original) where T : Object => Dvijok.Kopia(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Dvijok.Kopia(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> komponenty = new List<Component>();
		[NonSerialized] internal bool prefab;

		public Transform transform { get; }
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.go = this;
			komponenty.Add(transform);
			foreach (Type t in components)
			{
				if (t != typeof(RectTransform)) Dobavit((Component)Activator.CreateInstance(t, true));
			}
			Dvijok.vse.Add(this);
		}

		internal Component Dobavit(Component k)
		{
			k.go = this;
			komponenty.Add(k);
			return k;
		}

		// Out of the scene: a prefab, or a part of one.
		internal bool VneSceni => prefab || transform.parent != null && transform.parent.gameObject.VneSceni;

		public T GetComponent<T>()
		{
			foreach (Component k in komponenty)
			{
				if (k is T t) return t;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Dobavit(new T());
		/// <summary>
		/// This stub only sets the flag; Unity also runs OnEnable or OnDisable on the object's
		/// scripts when the active state changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName)
		{
			foreach (Component k in komponenty.ToArray()) Dvijok.Vizvat(k, methodName);
		}

		// Active objects of the scene only.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Dvijok.vse)
			{
				if (go.name == name && !go.VneSceni && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		[NonSerialized] internal bool nachat;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Dvijok.Zaplanirovat(this, methodName, time);
		/// <summary>
		/// This stub writes straight to the console; Unity's print goes through Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform roditel;
		[NonSerialized] internal readonly List<Transform> deti = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get => roditel;
			set
			{
				Vector3 p = position, s = Masshtab;
				Quaternion r = rotation;
				Prikrepit(value);
				position = p;
				rotation = r;
				localScale = roditel == null ? s : Delit(s, roditel.Masshtab);
			}
		}

		internal void Prikrepit(Transform k)
		{
			roditel?.deti.Remove(this);
			roditel = k;
			roditel?.deti.Add(this);
		}

		internal Vector3 Masshtab => roditel == null ? localScale : Vector3.Scale(roditel.Masshtab, localScale);
		static Vector3 Delit(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? v.x : v.x / s.x, s.y == 0 ? v.y : v.y / s.y, s.z == 0 ? v.z : v.z / s.z);

		public int childCount => deti.Count;
		public Transform GetChild(int index) => deti[index];

		public Vector3 position
		{
			get => roditel == null ? localPosition : roditel.position + roditel.rotation * Vector3.Scale(roditel.Masshtab, localPosition);
			set => localPosition = roditel == null ? value : Delit(Quaternion.Inverse(roditel.rotation) * (value - roditel.position), roditel.Masshtab);
		}

		public Quaternion rotation
		{
			get => roditel == null ? localRotation : roditel.rotation * localRotation;
			set => localRotation = roditel == null ? value : Quaternion.Inverse(roditel.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		// Both move in the object's own space.
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
	}

	public class RectTransform : Transform
	{
	}
}
