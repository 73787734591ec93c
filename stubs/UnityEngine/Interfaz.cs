// Plain stand-in for the Unity engine, not Unity's code: events, UI, pointer handlers and scene
// loading, written from what the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent {
		UnityAction oyentes;
		public void AddListener (UnityAction call) { oyentes += call; }
		public void Invoke () { oyentes?.Invoke (); }
	}

	public class UnityEvent<T0> {
		UnityAction<T0> oyentes;
		public void AddListener (UnityAction<T0> call) { oyentes += call; }
		public void Invoke (T0 arg0) { oyentes?.Invoke (arg0); }
	}
}

namespace UnityEngine.UI {
	/// <summary>
	/// onClick reaches its listeners through Motor.Clic, only while the button is enabled,
	/// interactable and its object active.
	/// </summary>
	public class Button : MonoBehaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public class ButtonClickedEvent : UnityEvent {
		}
	}

	public class Image : MonoBehaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData {
	}

	public class PointerEventData : BaseEventData {
		public Vector2 position;
	}

	public interface IBeginDragHandler {
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag (PointerEventData eventData);
	}

	public enum EventTriggerType {
		Drag = 5,
		BeginDrag = 13,
		EndDrag = 14
	}

	/// <summary>
	/// Calls the callbacks of its entries for the drag events that reach its object.
	/// </summary>
	public class EventTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
		public List<Entry> triggers = new List<Entry> ();

		public class TriggerEvent : UnityEvent<BaseEventData> {
		}

		public class Entry {
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		void ejecutar (EventTriggerType tipo, BaseEventData datos) {
			foreach (Entry entrada in triggers.FindAll (e => e.eventID == tipo)) {
				entrada.callback.Invoke (datos);
			}
		}

		public void OnBeginDrag (PointerEventData eventData) { ejecutar (EventTriggerType.BeginDrag, eventData); }
		public void OnDrag (PointerEventData eventData) { ejecutar (EventTriggerType.Drag, eventData); }
		public void OnEndDrag (PointerEventData eventData) { ejecutar (EventTriggerType.EndDrag, eventData); }
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// Loads nothing: keeps the index of the last scene asked for (-1: none), for a test to read.
	/// </summary>
	public static class SceneManager {
		public static int escenaCargada = -1;

		public static void LoadScene (int sceneBuildIndex) {
			escenaCargada = sceneBuildIndex;
		}
	}
}
