// Stand-in for the Unity engine's scene objects and components (Unity itself is not rebuilt here):
// only the members the game's scripts call, with Unity's meaning.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Loop.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponentInChildren (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType)
				?? transform.children.Select (child => child.gameObject.GetComponentInChildren (type)).FirstOrDefault (found => found != null);
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToList ()) {
				Loop.Call (component, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (go => go.activeSelf && go.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return scene.FirstOrDefault (go => go.activeSelf && go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag);
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Loop.Resume (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform Find (string name) {
			return children.FirstOrDefault (child => child.gameObject.name == name);
		}
	}
}
