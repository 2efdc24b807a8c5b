// Stand-in for Unity's engine (UnityEngine): objects, components, behaviours and the transform. Not the engine:
// no renderer and no physics; the host (example/) builds the scenes and reports the contacts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		/// <summary>
		/// Only a GameObject can be copied here: any other original throws an invalid cast, while
		/// Unity's Instantiate also copies components and assets.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Add(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.destroyed.Add(obj);
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public override string ToString() { return name; }
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public Animation animation = new Animation();
		public List<Component> components = new List<Component>();
		public List<GameObject> children = new List<GameObject>();

		public GameObject(string name) { this.name = name; }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component { }

	public class Coroutine
	{
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal WWW request { get { return routine.Current as WWW; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal int guiDepth;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<KeyValuePair<string, double[]>> invokes = new List<KeyValuePair<string, double[]>>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (Engine.Step(coroutine)) coroutines.Add(coroutine);
			return coroutine;
		}

		// The named method runs after time seconds, then every repeatRate seconds, on the simulated clock.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new KeyValuePair<string, double[]>(methodName, new double[] { Engine.time + time, repeatRate }));
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.Key == methodName);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first camera in the live scene, whatever its tag; Unity's gives an enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Find<Camera>(); } }
	}

	public class Collider : Component { }

	// What Unity's physics hands to OnCollisionEnter / OnCollisionExit; here the host makes it.
	public class Collision
	{
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Animation
	{
		public string clip = "";
		/// <summary>
		/// A clip counts as playing from Play until another one is played, never ending on its own
		/// as in Unity.
		/// </summary>
		public bool Play(string animation) { clip = animation; return true; }
		public bool IsPlaying(string animation) { return clip == animation; }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return (float)Engine.deltaTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1200 by 720, unlike Unity's real screen size.
		/// </summary>
		public static int width { get { return 1200; } }
		public static int height { get { return 720; } }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Engine.events.Add("sound " + name);
		}

		public void Stop()
		{
			if (isPlaying) Engine.events.Add("sound stopped " + name);
			isPlaying = false;
		}
	}
}
