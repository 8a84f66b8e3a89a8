// Stand-in for the Unity engine's UI (the host, not rebuilt): images, texts and buttons. A button's
// click reaches its listeners only while it is interactable and active (Host.Click).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {
		private List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) {
				call();
			}
		}

		/// <summary>A copied prefab's listeners call the copy's components.</summary>
		internal UnityEvent Copy(Dictionary<Object, Object> map) {
			UnityEvent copy = new UnityEvent();
			foreach (UnityAction call in calls) {
				bool inside = call.Target is Object o && map.ContainsKey(o);
				copy.calls.Add(inside ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), map[(Object)call.Target], call.Method) : call);
			}
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems {

	public class UIBehaviour : MonoBehaviour {
		public bool IsActive() {
			return gameObject.activeInHierarchy;
		}
	}
}

namespace UnityEngine.UI {

	public class Graphic : UIBehaviour {
		public Color color = new Color(1f, 1f, 1f, 1f);

		public RectTransform rectTransform {
			get { return (RectTransform)transform; }
		}
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Button : UIBehaviour {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}
}
