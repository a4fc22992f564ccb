// Stand-in for the Unity engine (UnityEngine), not Unity itself: the objects, components and
// script life cycle that this game's scripts call, so that they run outside Unity. Host.cs drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false and compares equal to null.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		// The object goes at the end of the frame in which the delay runs out.
		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		// Clones the object with its children, tags and components; references inside the copied
		// hierarchy point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = ((GameObject)original).Copy(map);
			clone.name = original.name + "(Clone)";
			foreach (object copy in map.Values)
				for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(copy);
						if (value is Object && map.ContainsKey(value) && !(copy is Transform))
							field.SetValue(copy, map[value]);
					}
			clone.transform.position = position;
			clone.transform.eulerAngles = rotation.euler;
			Host.Wake(clone);
			return clone;
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only Awake on first activation is sent here; unlike Unity, no OnEnable or OnDisable
		/// message is sent when the object is switched on or off.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		// Like Unity's default, only components on active objects are found.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			foreach (Component component in components)
				if (component is T)
					found.Add((T)component);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour && ((MonoBehaviour)component).Call(methodName, value))
					received = true;
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Only active objects are found.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined gives an empty array here, whereas Unity throws.
			return Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Copy(Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component component in components)
				if (!(component is Transform))
				{
					Component clone = component.Clone();
					clone.gameObject = copy;
					copy.components.Add(clone);
					map[component] = clone;
				}
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.Copy(map).transform;
				childCopy.Attach(copy.transform);
				childCopy.local = child.local;
			}
			return copy;
		}

		/// <summary>
		/// Unity sends OnDisable and OnDestroy to a destroyed object's scripts; no message is sent
		/// here.
		/// </summary>
		internal override void Kill()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Kill();
			foreach (Component component in components)
				component.destroyed = true;
			transform.Attach(null);
			Host.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}

		internal override void Kill()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	// Positions are kept relative to the parent, so children move with it; rotation and scale are
	// each object's own.
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 local;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		/// <summary>
		/// Only the parents' offsets are added here. A parent's rotation and scale never move its
		/// children, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Unity's order: roll about z, then pitch about x, then yaw about y.
		public Vector3 forward
		{
			get
			{
				float pitch = eulerAngles.x * MathF.PI / 180f, yaw = eulerAngles.y * MathF.PI / 180f;
				return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
			}
			set
			{
				Vector3 d = value.normalized;
				eulerAngles = new Vector3(-MathF.Asin(d.y) * 180f / MathF.PI, MathF.Atan2(d.x, d.z) * 180f / MathF.PI, 0f);
			}
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal void Attach(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Awake when its object first becomes active, Start once before its first Update, then Update
	// and OnGUI every frame while enabled and active; messages reach private methods too.
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<Invocation> invokes = new List<Invocation>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		class Invocation
		{
			public string method;
			public float next, rate;
		}

		internal bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.method == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void RunInvokes()
		{
			foreach (Invocation invocation in invokes.ToArray())
				while (live && invokes.Contains(invocation) && invocation.next <= Time.time)
				{
					invocation.next += invocation.rate;
					if (invocation.rate <= 0f)
						invokes.Remove(invocation);
					Call(invocation.method, null);
				}
		}

		// Calls the named method when this script has it; an exception is logged, as Unity does.
		internal bool Call(string methodName, object value)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == methodName && m.GetParameters().Length <= 1 && method == null)
							method = m;
				methods[key] = method;
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + methodName + ")");
			}
			return true;
		}

		internal override Component Clone()
		{
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.awoken = clone.started = false;
			clone.invokes = new List<Invocation>();
			return clone;
		}
	}
}
