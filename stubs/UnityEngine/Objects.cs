// Stand-in for the Unity engine (not Unity itself): objects, components and the scene tree,
// only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return Host.Clone (original, position, rotation); }
		/// <summary>
		/// Only a GameObject is handled, so destroying a component does nothing here, whereas Unity
		/// removes it.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) { Host.Destroy (obj as GameObject, t); }
		public static void DestroyObject (Object obj, float t = 0f) { Host.Destroy (obj as GameObject, t); }
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true;
		bool active = true;

		public GameObject (string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			Attach (transform);
			foreach (Type type in types)
				if (type != typeof (RectTransform)) Attach ((Component)Activator.CreateInstance (type));
			Host.objects.Add (this);
		}
		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		/// <summary>
		/// Awake is not called here, unlike Unity; the added behaviour is awoken at the next
		/// frame's Send.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() { return (T)Attach (new T ()); }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value && inScene) Host.Awaken (this);
		}
		public static GameObject Find (string name) { return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that was never defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Host.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) { Host.Step (new Host.Routine { owner = this, body = routine }); }
		public void StopAllCoroutines () { Host.routines.RemoveAll (r => r.owner == this); }
	}

	/// <summary>A plain 2D stand-in: world position is the parent's plus localPosition, with no parent rotation or scale.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
		float Turn { get { return rotation.eulerAngles.z / Mathf.Rad2Deg; } }
		public Vector3 up { get { return new Vector3 (-(float)Math.Sin (Turn), (float)Math.Cos (Turn), 0); } }
		public Vector3 right { get { return new Vector3 ((float)Math.Cos (Turn), (float)Math.Sin (Turn), 0); } }
	}

	public class RectTransform : Transform { }

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		/// <summary>Unity's default force mode with mass 1: the force times one fixed step.</summary>
		public void AddForce (Vector2 force) { velocity = velocity + force * Host.step; }
	}

	/// <summary>Every collider is a circle of this radius about its object's position.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}
	public class CircleCollider2D : Collider2D { }
	public class BoxCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public GameObject gameObject;
		public Transform transform;
		public Collider2D collider;
	}

	/// <summary>While enabled it holds its body where it is; no joint solver beyond that.</summary>
	public class HingeJoint2D : Behaviour
	{
		public bool useLimits, useMotor;
	}

	public class SpriteRenderer : Component
	{
		public Color color;
		public bool flipX;
	}

	public class LineRenderer : Component
	{
		Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
		public Vector3 GetPosition (int index) { return positions [index]; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		/// <summary>Plays nothing: prints one line naming the clip.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1f) { Console.WriteLine ("sound: " + clip.name); }
	}
}
