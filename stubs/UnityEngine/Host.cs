// Stand-in for the Unity engine (not Unity itself): the player loop that the host program calls
// frame by frame, with coroutines, deferred destroys, level loading and the plain 2D physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>One frame, and one fixed step, in seconds.</summary>
		public const float step = 0.02f;
		/// <summary>The builders of the levels, by index, that Application.LoadLevel runs.</summary>
		public static Action[] levels;
		internal static int? pending;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>> ();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		static double now, fixedTime;
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		/// <summary>Empties the scene, builds level index and awakes what it holds.</summary>
		public static void Load (int index)
		{
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			touching.Clear ();
			levels [index] ();
			foreach (GameObject o in objects.ToList ())
				Awaken (o);
		}

		/// <summary>Takes a tree out of the scene: as a prefab it gets no messages and is found by nothing.</summary>
		public static GameObject Prefab (GameObject root)
		{
			objects.Remove (root);
			root.inScene = false;
			foreach (Transform child in root.transform.children)
				Prefab (child.gameObject);
			return root;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / step); i++)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			Send ("Start");
			for (; fixedTime + step <= now + 1e-6; fixedTime += step) {
				Send ("FixedUpdate");
				Physics ();
			}
			Send ("Update");
			foreach (Routine r in routines.ToList ())
				if (r.frame < frame && r.at <= now + 1e-6 && routines.Remove (r)) {
					GameObject owner = r.owner.gameObject;
					if (owner.inScene && owner.activeInHierarchy)
						Step (r);
				}
			// Here destroying only detaches the object and turns it into an off-scene prefab,
			// unlike Unity, which deletes it. References to it stay non-null, and it can still be
			// cloned.
			foreach (var d in doomed.Where (d => d.Value <= now + 1e-6).ToList ()) {
				doomed.Remove (d);
				d.Key.transform.parent = null;
				Prefab (d.Key);
			}
			if (pending != null) {
				int index = pending.Value;
				pending = null;
				Load (index);
			}
		}

		internal static void Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Console.Error.WriteLine ("exception in a coroutine of " + r.owner.GetType ().Name + ": " + e.Message);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.at = now + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add (r);
		}

		internal static void Awaken (GameObject o)
		{
			if (!o.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
			foreach (Transform child in o.transform.children.ToList ())
				Awaken (child.gameObject);
		}

		/// <summary>Sends a message to the enabled behaviours of each active object, starting those not yet started.</summary>
		static void Send (string message)
		{
			foreach (GameObject o in objects.ToList ())
				if (o.inScene && o.activeInHierarchy)
					foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ())
						if (b.enabled) {
							if (!b.awoken) Awaken (o);
							if (!b.started) {
								b.started = true;
								Call (b, "Start", null);
							}
							if (message != "Start") Call (b, message, null);
						}
		}

		static void Call (MonoBehaviour b, string message, object argument)
		{
			MethodInfo method;
			string key = b.GetType ().FullName + "." + message;
			if (!messages.TryGetValue (key, out method))
				messages [key] = method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (b, method.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine ("exception in " + key + ": " + e.InnerException.Message);
			}
		}

		internal static void Destroy (GameObject o, float t)
		{
			if (o != null)
				doomed.Add (new KeyValuePair<GameObject, double> (o, now + t));
		}

		internal static T Clone<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Every instance field is copied, private ones too, unlike Unity's Instantiate, which
			// copies only serialized fields. Arrays are copied one level deep.
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type type = pair.Key.GetType (); type != typeof (MonoBehaviour) && type != typeof (Component); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = field.GetValue (pair.Key);
							Object linked = value as Object;
							if (linked != null && map.ContainsKey (linked)) value = map [linked];
							else if (value is Array) value = ((Array)value).Clone ();
							field.SetValue (pair.Value, value);
						}
			Awaken (copy);
			return (T)map [original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.components.Skip (1))
				map [c] = copy.Attach ((Component)Activator.CreateInstance (c.GetType ()));
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Moves the bodies that are not kinematic nor held by an enabled hinge, under gravity; a
		/// collider of such a body that comes to overlap a collider of a body that is not moving (or
		/// of no body) sends OnCollisionEnter2D once to both objects. Triggers take no part.
		/// </summary>
		static void Physics ()
		{
			var live = objects.Where (o => o.activeInHierarchy).ToList ();
			foreach (Rigidbody2D body in live.Select (o => o.GetComponent<Rigidbody2D> ()).Where (Moving)) {
				body.velocity = body.velocity + new Vector2 (0, -9.81f) * step;
				body.transform.position = body.transform.position + (Vector3)(body.velocity * step);
			}
			var colliders = live.SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => !c.isTrigger).ToList ();
			var overlapping = new HashSet<Tuple<Collider2D, Collider2D>> ();
			var moving = colliders.Where (c => Moving (Body (c))).ToList ();
			var still = colliders.Except (moving).ToList ();
			// Only pairs of one moving and one still collider are tested, so two moving bodies
			// never collide, unlike in Unity. Every collider is taken as a circle, and overlapping
			// bodies are not pushed apart.
			foreach (Collider2D a in moving)
				foreach (Collider2D b in still)
					if (a.enabled && b.enabled && (a.transform.position - b.transform.position).magnitude <= a.radius + b.radius) {
						var pair = Tuple.Create (a, b);
						overlapping.Add (pair);
						if (touching.Contains (pair))
							continue;
						Hit (a, b);
						Hit (b, a);
					}
			touching = overlapping;
		}

		static void Hit (Collider2D self, Collider2D other)
		{
			var collision = new Collision2D { gameObject = other.gameObject, transform = other.transform, collider = other };
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, "OnCollisionEnter2D", collision);
		}

		static Rigidbody2D Body (Collider2D c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody2D> () != null)
					return t.GetComponent<Rigidbody2D> ();
			return null;
		}

		static bool Moving (Rigidbody2D body)
		{
			if (body == null || body.isKinematic)
				return false;
			HingeJoint2D hinge = body.GetComponent<HingeJoint2D> ();
			return hinge == null || !hinge.enabled;
		}
	}
}
