// Stand-in for the Unity engine (not the engine): state holders for animation, sound, particles, rendering and the camera; they play and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Every parameter is kept as a number: a bool as 0 or 1, a trigger as 1 once set.
	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, float> parametri = new Dictionary<string, float>();

		public void SetBool(string name, bool value) => parametri[name] = value ? 1 : 0;
		public void SetFloat(string name, float value) => parametri[name] = value;
		public void SetInteger(string name, int value) => parametri[name] = value;
		public void SetTrigger(string name) => parametri[name] = 1;
		public float GetFloat(string name) => parametri.TryGetValue(name, out float v) ? v : 0;
	}

	public class Animation : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> sdvigi = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) => sdvigi[name] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials;
		Material material1;

		public Material material { get => material1 ?? (material1 = new Material()); set => material1 = value; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Dvijok.vse)
				{
					if (go.tag == "MainCamera" && !go.VneSceni && go.activeInHierarchy) return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		// A perspective ray from the camera through the screen point.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
			float x = (2 * pos.x / Screen.width - 1) * tan * Screen.width / Screen.height, y = (2 * pos.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}
}
