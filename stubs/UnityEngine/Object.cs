// Stand-in for Unity's Object, Component, MonoBehaviour, GameObject and Transform: objects with
// children and components, copied by Instantiate and removed by Destroy at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// In this stub original must be a GameObject. A component gives null to Clone, which then
		/// throws, whereas Unity copies the component's object and returns the copied component.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Clone(original as GameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		public static void Destroy(Object obj, float t = 0) {
			Player.destroys.Add((obj, Player.time + t));
		}

		// Copies the object with its children and components, wakes the copy and returns it.
		// References into the original point into the copy; like Unity, only public fields and the
		// engine's own are copied.
		internal static GameObject Clone(GameObject original, Transform parent) {
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(original, parent, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || t.Assembly == typeof(Object).Assembly) {
							object v = f.GetValue(pair.Key);
							// In this stub values that are not engine objects, such as lists and
							// serializable class instances, are shared by reference with the
							// original, whereas Unity's copy gets its own.
							f.SetValue(pair.Value, v is Object && map.TryGetValue(v, out object m) ? m : v);
						}
			Player.Log(copy.name + " created");
			copy.Wake();
			return copy;
		}

		static GameObject CopyTree(GameObject o, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localRotation = o.transform.localRotation;
			g.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components.Skip(1))
				map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in o.transform.children)
				CopyTree(child.gameObject, g.transform, map);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);

		// Calls a script's method by name, as the engine calls Awake, Update and messages.
		internal void Call(string method, params object[] args) {
			// In this stub a script without the named method is skipped silently, whereas Unity's
			// SendMessage logs an error when no component receives it.
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			var r = new Player.Routine { owner = this, steps = routine };
			Player.routines.Add(r);
			r.Step();
		}

		public void StopAllCoroutines() {
			Player.routines.RemoveAll(r => r.owner == this);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.roots.Add(transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Player.roots.Contains(transform));

		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			Player.Log(name + (value ? " shown" : " hidden"));
			if (value) Wake();
		}

		internal void Wake() {
			foreach (Component c in GetComponentsInChildren(typeof(MonoBehaviour)))
				if (!c.awoken) {
					c.awoken = true;
					c.Call("Awake");
				}
		}

		internal IEnumerable<GameObject> Tree() => transform.children.ToArray().SelectMany(c => c.gameObject.Tree()).Prepend(this);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			// This stub does not call Awake on adding; Unity calls it at once when the object is
			// active, while here it waits for Wake.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponentsInChildren(Type type) => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		public bool CompareTag(string tag) => this.tag == tag;
		public static GameObject Find(string name) => Player.Find(name, false);

		public void SendMessage(string method, params object[] args) {
			foreach (Component c in components.ToArray())
				c.Call(method, args);
		}
	}

	public class Transform : Component {
		Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => p; set => SetParent(value, true); }
		public void SetParent(Transform value, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			(p != null ? p.children : Player.roots).Remove(this);
			p = value;
			(p != null ? p.children : Player.roots).Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public Transform root => p != null ? p.root : this;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 position {
			get => p != null ? p.TransformPoint(localPosition) : localPosition;
			set => localPosition = p != null ? p.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation {
			get => p != null ? p.rotation * localRotation : localRotation;
			set => localRotation = p != null ? Quaternion.Inverse(p.rotation) * value : value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 lossyScale => p != null ? Vector3.Scale(p.lossyScale, localScale) : localScale;
		public Vector3 TransformPoint(Vector3 v) => position + rotation * Vector3.Scale(lossyScale, v);
		public Vector3 InverseTransformPoint(Vector3 v) {
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (v - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 InverseTransformVector(Vector3 v) => InverseTransformPoint(position + v);
	}
}
