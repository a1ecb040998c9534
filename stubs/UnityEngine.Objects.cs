// Stand-in for the Unity engine (UnityEngine), not the engine itself: objects, components and
// their hierarchy, with only the members that the game's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Keeps the target's object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject owner = target is Component ? ((Component)target).gameObject : (GameObject)target;
			owner.keepOnLoad = true;
		}

		/// <summary>
		/// Copies the object with its components and children, as an active root at that position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Copy(null);
			copy.transform.position = position;
			foreach (GameObject part in copy.Tree())
			{
				foreach (Component component in part.components)
				{
					if (component is MonoBehaviour)
					{
						EngineHost.Added((MonoBehaviour)component);
					}
				}
			}
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// The components of that type on active objects, in the order the objects were made.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in EngineHost.objects.ToArray())
			{
				Component component = gameObject.activeInHierarchy ? gameObject.GetComponent(type) : null;
				if (component != null)
				{
					found.Add(component);
				}
			}
			return found.ToArray();
		}

		public static void Destroy(Object target)
		{
			if (target is GameObject)
			{
				((GameObject)target).Remove();
			}
			else
			{
				Component component = (Component)target;
				EngineHost.Disable(component as MonoBehaviour);
				component.gameObject.components.Remove(component);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keepOnLoad;
		internal bool destroyed;
		private readonly Transform myTransform;

		public GameObject(string name)
		{
			this.name = name;
			myTransform = new Transform();
			myTransform.owner = this;
			components.Add(myTransform);
			EngineHost.objects.Add(this);
		}

		public Transform transform
		{
			get { return myTransform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Reads whether the object is active in the hierarchy; sets the object's own flag.
		/// </summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value, false); }
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state, true);
		}

		private void SetActive(bool state, bool recursive)
		{
			List<GameObject> tree = Tree();
			bool[] before = tree.ConvertAll(part => part.activeInHierarchy).ToArray();
			foreach (GameObject part in recursive ? tree : new List<GameObject> { this })
			{
				part.activeSelf = state;
			}
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy != before[i])
				{
					EngineHost.ActiveChanged(tree[i]);
				}
			}
		}

		/// <summary>
		/// This object and all its descendants, parents first.
		/// </summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in transform)
			{
				tree.AddRange(child.gameObject.Tree());
			}
			return tree;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components)
			{
				if (component != transform)
				{
					Component clone = component.Clone();
					clone.owner = copy;
					copy.components.Add(clone);
				}
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Remove()
		{
			foreach (GameObject part in Tree())
			{
				foreach (Component component in part.components)
				{
					EngineHost.Disable(component as MonoBehaviour);
				}
				part.destroyed = true;
				EngineHost.objects.Remove(part);
			}
			transform.parent = null;
		}

		/// <summary>
		/// Adds the types that the component's [RequireComponent] attributes name first.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				EngineHost.Added((MonoBehaviour)component);
			}
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (GameObject part in Tree())
			{
				T component = part.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>
		/// The first active object with that name, or with that "Parent/Child" path.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject gameObject in EngineHost.objects)
			{
				Transform step = gameObject.transform;
				int i = path.Length - 1;
				while (step != null && i >= 0 && step.name == path[i])
				{
					step = step.parent;
					i--;
				}
				if (i < 0 && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Renderer renderer
		{
			get { return owner.renderer; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in owner.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					EngineHost.Send((MonoBehaviour)component, methodName);
				}
			}
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool enabledNow;
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now, then on as the engine's frames run.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.StartCoroutine(this, routine);
		}

		internal override Component Clone()
		{
			MonoBehaviour clone = (MonoBehaviour)base.Clone();
			clone.awoken = clone.enabledNow = clone.started = false;
			return clone;
		}
	}

	/// <summary>
	/// Position and parent, without rotation or scale. Enumerates its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
