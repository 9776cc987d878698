// Stand-in for the Unity engine's scene objects: only the members the game calls. No rendering and
// no physics; the host (example, tests) moves objects and delivers collisions and triggers itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		/// <summary>Clones a GameObject with its children and components; the clone is active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The clone keeps the original's name, unlike Unity, which appends "(Clone)".
			var clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T FindObjectOfType<T>()
		{
			return Host.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		public static void Destroy(Object obj)
		{
			// Removes the object at once and accepts only GameObjects; Unity delays destruction to
			// the end of the frame and also destroys single components.
			var gameObject = (GameObject)obj;
			Host.objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Destroy(child.gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Only the flag changes: children keep updating here, while in Unity they go inactive
			// with their parent and OnEnable or OnDisable run.
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		/// <summary>Calls the method on every script of this object, as long as the object is active.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeSelf)
				return;
			foreach (var component in components.ToArray())
				Host.Call(component, methodName, value);
		}

		private Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Host.Call(component, "Awake");
			return component;
		}

		internal GameObject Clone()
		{
			var clone = new GameObject(name) { tag = tag };
			foreach (var component in components.Where(c => !(c is Transform)))
				clone.Attach(component.Copy());
			foreach (Transform child in transform)
			{
				var childClone = child.gameObject.Clone();
				childClone.transform.position = child.position;
				childClone.transform.parent = clone.transform;
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>Positions are world positions; moving an object moves its children with it.</summary>
	public class Transform : Component, IEnumerable
	{
		private Vector3 _position;
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation is a plain field: turning an object leaves its children as they were, unlike
		/// Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return _position; }
			set
			{
				foreach (var child in children)
					child.position += value - _position;
				_position = value;
			}
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the method after that many seconds, even while the object is inactive.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		private Material _own;

		/// <summary>Reading it gives this renderer its own copy of the shared material, as the engine does.</summary>
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial != _own)
					sharedMaterial = _own = new Material(sharedMaterial);
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines)
		{
		}
	}
}
