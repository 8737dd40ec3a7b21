// Stands in for the Unity engine, which can't be had here: scene objects, their components and
// SendMessage, plainly and with nothing drawn.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	/// <summary>
	/// Position is in world units; a scale of one is the object at rest.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Transform parent;
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf = true;

		private List<Component> components = new List<Component> ();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// Active only while it and every parent are active.
		/// </summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, private ones too, on each MonoBehaviour of the object.
		/// </summary>
		public void SendMessage(string methodName){
			foreach (Component component in components) {
				if (component is MonoBehaviour) {
					MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (method != null) {
						method.Invoke (component, null);
					}
				}
			}
		}
	}
}
