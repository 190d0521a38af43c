// Stand-in for the Unity player's frame: wakes, starts and updates the scene's scripts, runs their
// coroutines and due destroys, and prints a line for each thing a player would see or hear change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Player {
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static float time;
		static int frameCount;
		// Builds the named scene; set by the host.
		public static Action<string> loadScene;
		public static bool quit;

		internal static void Log(string line) => Console.WriteLine(line);

		public static IEnumerable<GameObject> All() => roots.ToArray().SelectMany(r => r.gameObject.Tree());

		// A path such as "Parent/Child" goes down the hierarchy, as in Unity's GameObject.Find.
		public static GameObject Find(string path, bool inactive) {
			string[] names = path.Split('/');
			GameObject g = All().FirstOrDefault(o => o.name == names[0] && (inactive || o.activeInHierarchy));
			foreach (string n in names.Skip(1))
				g = g?.transform.children.Select(c => c.gameObject).FirstOrDefault(o => o.name == n && (inactive || o.activeInHierarchy));
			return g;
		}

		// Keeps a prefab out of the running scene.
		public static GameObject Prefab(GameObject g) {
			roots.Remove(g.transform);
			return g;
		}

		public static void Frame() {
			frameCount++;
			Time.deltaTime = Time.timeScale / 60;
			time += Time.deltaTime;
			List<MonoBehaviour> Live() => All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour c in Live())
				if (!c.awoken) {
					c.awoken = true;
					c.Call("Awake");
				}
			foreach (MonoBehaviour c in Live())
				if (!c.started && !c.destroyed && c.gameObject.activeInHierarchy) {
					c.started = true;
					c.Call("Start");
				}
			foreach (MonoBehaviour c in Live())
				if (c.started && !c.destroyed && c.gameObject.activeInHierarchy)
					c.Call("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frameCount && r.due <= time)
					r.Step();
			foreach (var d in destroys.ToArray())
				if (d.due <= time) {
					destroys.Remove(d);
					DestroyNow(d.obj);
				}
			Input.EndFrame();
		}

		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				Player.Log(g.name + " destroyed");
				Clear(g);
				(g.transform.parent != null ? g.transform.parent.children : roots).Remove(g.transform);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void Clear(GameObject root) {
			foreach (GameObject g in root.Tree())
				foreach (Object o in g.components.Prepend<Object>(g))
					o.destroyed = true;
		}

		internal static void Load(string scene) {
			foreach (Transform r in roots)
				Clear(r.gameObject);
			roots.Clear();
			routines.Clear();
			destroys.Clear();
			Log("scene " + scene + " loaded");
			loadScene?.Invoke(scene);
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
			public int frame;

			// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
			public void Step() {
				frame = frameCount;
				if (!owner.gameObject.activeInHierarchy || !steps.MoveNext())
					routines.Remove(this);
				else
					due = time + (steps.Current is WaitForSeconds w ? w.seconds : 0);
			}
		}
	}
}
