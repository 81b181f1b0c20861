// Stand-in for the Unity engine (not Unity's code): the frame loop, coroutines on simulated time,
// scene loading, and the device state that the host sets and reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: it loads scenes and steps frames.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeTime;
			public int wakeFrame;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;

		public static double time;
		static int frameCount;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> sceneBuilder;

		public static IReadOnlyList<GameObject> sceneRoots { get { return roots; } }

		/// <summary>Destroys the scene and builds the named one.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			foreach (GameObject root in roots.ToArray())
				Remove(root);
			routines.Clear();
			destroyQueue.Clear();
			Application.loadedLevelName = name;
			sceneBuilder(name);
		}

		/// <summary>One frame: a level asked for loads, then Start, Update, coroutines and the end-of-frame destroys.</summary>
		public static void Step(float deltaTime)
		{
			if (pendingLevel != null)
				LoadLevel(pendingLevel);
			frameCount++;
			time += deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray())
				Collect(root, behaviours);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour))
					behaviour.Send("Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && frameCount >= routine.wakeFrame && time >= routine.wakeTime)
				{
					routines.Remove(routine);
					Run(routine);
				}
			}
			foreach (Object obj in destroyQueue.ToArray())
				Remove(obj as GameObject);
			destroyQueue.Clear();
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Collect(GameObject obj, List<MonoBehaviour> behaviours)
		{
			if (!obj.activeInHierarchy)
				return;
			behaviours.AddRange(obj.components.OfType<MonoBehaviour>());
			foreach (Transform child in obj.transform.children)
				Collect(child.gameObject, behaviours);
		}

		/// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
		internal static void Run(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			var wait = routine.body.Current as WaitForSeconds;
			routine.wakeTime = time + (wait == null ? 0 : wait.seconds);
			routine.wakeFrame = frameCount + 1;
			routines.Add(routine);
		}

		/// <summary>Sends Awake/OnEnable or OnDisable through a subtree whose active state changed.</summary>
		internal static void Activate(GameObject obj, bool on)
		{
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToArray())
			{
				if (on)
					behaviour.Wake();
				else
				{
					if (behaviour.enabled)
						behaviour.Send("OnDisable");
					routines.RemoveAll(r => ReferenceEquals(r.owner, behaviour));
				}
			}
			foreach (Transform child in obj.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, on);
			}
		}

		static void Remove(GameObject obj)
		{
			if (obj == null)
				return;
			if (obj.activeInHierarchy)
				Activate(obj, false);
			if (obj.transform.parent != null)
				obj.transform.parent.children.Remove(obj.transform);
			roots.Remove(obj);
			MarkDestroyed(obj);
		}

		static void MarkDestroyed(GameObject obj)
		{
			obj.destroyed = true;
			foreach (Component component in obj.components)
			{
				component.destroyed = true;
				if (component is MonoBehaviour behaviour && behaviour.awake)
					behaviour.Send("OnDestroy");
			}
			foreach (Transform child in obj.transform.children)
				MarkDestroyed(child.gameObject);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform;
		/// <summary>Set by Quit, for the host to act on.</summary>
		public static bool quitRequested;
		public static string loadedLevelName;

		public static void Quit()
		{
			quitRequested = true;
		}

		/// <summary>The scene is replaced when the next frame begins.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
	}

	public static class Input
	{
		/// <summary>Set by the host.</summary>
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		/// <summary>The keys the host holds down.</summary>
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return heldKeys.Contains(key);
		}
	}

	public static class Handheld
	{
		/// <summary>How often the game vibrated, for the host to show.</summary>
		public static int vibrations;

		public static void Vibrate()
		{
			vibrations++;
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
