// Stand-in for the Unity engine: objects, components, behaviours and transforms, written from how
// the scripts under src/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Copies the original's components into a new object of the scene; each copied Renderer
		/// gets a material of its own.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.Add(c.Clone());
			copy.transform.SetParent(parent);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = (Transform)Add(new Transform());
			foreach (Type type in components)
				Add((Component)Activator.CreateInstance(type));
			PlayerLoop.objects.Add(this);
		}

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		/// <summary>
		/// Finds an active object by name, or by a path such as "Canvas/Panel/Start" that names
		/// its parents too.
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			foreach (GameObject o in PlayerLoop.objects) {
				Transform t = o.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && o.activeInHierarchy)
					return o;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone() {
			return (Component)MemberwiseClone();
		}

		// The renderer's stand-in: a shown text or sprite is printed as a line.
		internal void Show(string old, string value) {
			if (!string.IsNullOrEmpty(value) && value != old)
				Console.WriteLine(name + " shows " + value);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(routine);
			c.Resume();
			if (!c.done)
				PlayerLoop.coroutines.Add(c);
			return c;
		}

		// Messages such as Start and Update are private methods, found by name as Unity does.
		internal void Send(string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public sealed class Coroutine {
		readonly IEnumerator routine;
		Coroutine waitingFor;
		internal bool done;

		internal Coroutine(IEnumerator routine) {
			this.routine = routine;
		}

		// Runs to the next yield: null waits a frame, a yielded Coroutine waits until it ends.
		internal void Resume() {
			if (waitingFor != null && !waitingFor.done)
				return;
			done = !routine.MoveNext();
			waitingFor = done ? null : routine.Current as Coroutine;
		}
	}

	/// <summary>
	/// Keeps world positions and rotations only: a parent names the object's place in the
	/// hierarchy, and moves nothing.
	/// </summary>
	public sealed class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Transform parent { get; private set; }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void SetParent(Transform p) {
			if (parent != null)
				parent.children.Remove(this);
			parent = p;
			if (p != null)
				p.children.Add(this);
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}
}
