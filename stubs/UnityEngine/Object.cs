// Stand-in for the Unity engine: game objects, their components and the messages the engine sends them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		/// <summary>
		/// A component is taken off its GameObject; a GameObject leaves the live objects.
		/// </summary>
		public static void Destroy (Object obj) {
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove (component);
			} else {
				GameObject.live.Remove (obj as GameObject);
			}
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			live.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return live.FindAll (g => g.tag == tag).ToArray ();
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each component that has it, as the engine
		/// sends Start, Update, OnGUI and the mouse and physics events.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					object[] args = method.GetParameters ().Length == 0 ? null : new object[] { value };
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return Need<Renderer> (); } }
		public Rigidbody rigidbody { get { return Need<Rigidbody> (); } }
		public AudioSource audio { get { return Need<AudioSource> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		T Need<T> () where T : Component, new() {
			return gameObject.GetComponent<T> () ?? gameObject.AddComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class ExecuteInEditMode : System.Attribute {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (float x, float y, float z) {
			return position + rotation * new Vector3 (x, y, z);
		}

		public void LookAt (Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation (target.position - position, worldUp);
		}
	}
}
