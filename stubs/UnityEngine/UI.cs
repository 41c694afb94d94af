// Stand-in for the Unity engine (not the engine): the UI, scene and event-system types that the scripts use, as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	// A load takes effect at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Dvijok.zagruzit = sceneBuildIndex;
		public static void LoadScene(string sceneName) => Dvijok.zagruzit = Dvijok.NomerSceni(sceneName);
		public static Scene GetActiveScene() => Dvijok.aktivnaya;
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerDown }

	public class BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent
		{
			Action<BaseEventData> slushateli;

			public void AddListener(Action<BaseEventData> call) => slushateli += call;
			public void Invoke(BaseEventData data) => slushateli?.Invoke(data);
		}

		// Calls the entries whose event is PointerDown.
		public void OnPointerDown(BaseEventData eventData)
		{
			foreach (Entry e in triggers.ToArray())
			{
				if (e.eventID == EventTriggerType.PointerDown) e.callback.Invoke(eventData);
			}
		}
	}
}
