// Stand-in for Unity's engine (UnityEngine): the frame loop and the scene, with the calls that the host (example/)
// makes in Unity's place. Not the engine: simulated time, no renderer, no physics, no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		public const double deltaTime = 0.02;
		public static double time;
		public static int frameCount;
		public static int loadedLevel = -1;
		// The live scene: every object that takes part in the frame.
		public static List<GameObject> live = new List<GameObject>();
		// Loads, sounds, URLs and the quit, in the order they happened; the host reads and clears it.
		public static List<string> events = new List<string>();
		public static bool quit;
		// The host's level loader: fills the live scene of the level asked for.
		public static Action<int> loader;
		internal static int requestedLevel = -1;
		internal static List<Object> destroyed = new List<Object>();

		public static void LoadLevel(int level)
		{
			live.Clear();
			destroyed.Clear();
			loadedLevel = level;
			events.Add("load " + level);
			loader(level);
		}

		public static void Add(GameObject go)
		{
			live.Add(go);
			foreach (GameObject child in go.children) Add(child);
		}

		public static T Find<T>() where T : Component
		{
			foreach (GameObject go in live)
			{
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return live.FirstOrDefault(go => go.tag == tag);
		}

		// Copies a prefab with its children and components (field values copied); references inside it point to the copies.
		public static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(original, copies);
			foreach (Object copy in copies.Values)
			{
				if (!(copy is Component)) continue;
				foreach (FieldInfo field in Fields(copy.GetType()))
				{
					if (field.GetValue(copy) is Object value && copies.ContainsKey(value)) field.SetValue(copy, copies[value]);
				}
			}
			return clone;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject clone = new GameObject(original.name);
			copies[original] = clone;
			clone.tag = original.tag;
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour mb)
				{
					mb.started = false;
					mb.coroutines = new List<Coroutine>();
					mb.invokes = new List<KeyValuePair<string, double[]>>();
				}
				clone.components.Add(copy);
				copies[c] = copy;
			}
			foreach (GameObject child in original.children) clone.children.Add(CloneTree(child, copies));
			return clone;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != null && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		// Calls the named method of the behaviour, if it has one; returns what it returned.
		public static object Send(MonoBehaviour behaviour, string method, params object[] args)
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, args.Select(a => a.GetType()).ToArray(), null);
			if (m == null) return null;
			try
			{
				return m.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return live.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		// Steps a coroutine to its next yield; false when it has ended.
		internal static bool Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext()) return false;
			coroutine.frame = frameCount;
			coroutine.resumeAt = time;
			if (coroutine.routine.Current is WaitForSeconds wait) coroutine.resumeAt = time + wait.seconds;
			return true;
		}

		// One frame: Start, Update, invokes and coroutines, OnGUI, then the destroyed objects leave and a level asked for loads.
		public static void Frame()
		{
			frameCount++;
			time = frameCount * deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in behaviours) Send(b, "Update");
			// While a coroutine waits for a web request, the frame takes up to its real time, as in Unity.
			List<WWW> pending = behaviours.SelectMany(b => b.coroutines).Where(c => c.request != null).Select(c => c.request).ToList();
			SpinWait.SpinUntil(() => pending.All(r => r.isDone), TimeSpan.FromSeconds(deltaTime));
			foreach (MonoBehaviour b in behaviours)
			{
				foreach (var invoke in b.invokes.ToList())
				{
					if (invoke.Value[0] > time + 1e-6 || !b.invokes.Contains(invoke)) continue;
					invoke.Value[0] += invoke.Value[1];
					Send(b, invoke.Key);
				}
				foreach (Coroutine c in b.coroutines.ToList())
				{
					if (c.frame < frameCount && c.resumeAt <= time + 1e-6 && (c.request == null || c.request.isDone) && !Step(c)) b.coroutines.Remove(c);
				}
			}
			GUI.drawn = new List<GUI.Draw>();
			foreach (MonoBehaviour b in behaviours.OrderBy(b => b.guiDepth))
			{
				GUI.depth = 0;
				Send(b, "OnGUI");
				b.guiDepth = GUI.depth;
			}
			GUI.click = null;
			GUI.typed = null;
			Input.pressed.Clear();
			foreach (Object o in destroyed.ToList())
			{
				if (o is GameObject go) Remove(go);
			}
			destroyed.Clear();
			if (requestedLevel >= 0)
			{
				int level = requestedLevel;
				requestedLevel = -1;
				LoadLevel(level);
			}
		}

		static void Remove(GameObject go)
		{
			live.Remove(go);
			foreach (GameObject child in go.children) Remove(child);
		}
	}
}
