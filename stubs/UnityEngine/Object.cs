// Stand-in for the Unity engine (not Unity's code): objects, components and the hierarchy that the
// game's scripts use. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			// Destroying a component does nothing in this stub, because the frame's destroy pass
			// acts only on game objects; Unity removes the component.
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>Clones a game object with its components and children into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, unlike Unity, which applies it to the clone.
			GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
			copy.transform.localPosition = position;
			if (copy.activeInHierarchy)
				Engine.Activate(copy, true);
			return copy;
		}

		// A destroyed object equals null, as in Unity.
		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = Attach(new Transform());
			if (!asset)
				Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return !destroyed && activeSelf && (parent == null ? !isAsset : parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Engine.Activate(this, !was);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Wake();
			return component;
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Clone(string cloneName)
		{
			var copy = new GameObject(cloneName);
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components.Where(c => !(c is Transform)))
				copy.Attach(component.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(child.name).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				else if (!gameObject.isAsset)
					Engine.roots.Add(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string childName)
		{
			// Only direct children are matched, by name; Unity's Find also takes a slash-separated
			// path.
			return children.Find(c => c.name == childName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Receives Awake, OnEnable, Start, Update, OnDisable and OnDestroy, found by name as Unity finds them,
	/// private ones of base classes included.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awake;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			// This stub starts the coroutine even on an inactive object; Unity refuses and logs an
			// error.
			Engine.Run(new Engine.Routine { owner = this, body = routine });
		}

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Send("Awake");
			}
			if (enabled)
				Send("OnEnable");
		}

		internal void Send(string message)
		{
			MethodInfo method;
			if (!messages.TryGetValue((GetType(), message), out method))
			{
				for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(GetType(), message)] = method;
			}
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
