// Stand-in for the Unity engine (not the engine itself): objects, components and behaviours,
// enough for the game's scripts to run as Unity runs them. The frames are run by Host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return id;
		}

		/// <summary>Copies a GameObject, its components and their field values into the running scene.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component clone = (Component)c.MemberwiseClone();
				clone.id = ++lastId;
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null) {
					behaviour.awoken = false;
					behaviour.started = false;
				}
				copy.components.Add(clone);
				Host.Born(clone);
			}
			return copy;
		}

		/// <summary>Removes a GameObject, or one component from its object, at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) {
				Host.doomed.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject;
			(go != null ? go : ((Component)obj).gameObject).keptOnLoad = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.Live()) {
				found.AddRange(go.components.FindAll(c => c is T).ConvertAll(c => (T)c));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public bool activeSelf { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public static GameObject Find(string name)
		{
			return Host.Live().Find(go => go.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.Born(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					return (T)c;
				}
			}
			return null;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		/// <summary>OnEnable and OnDisable follow the change; an inactive object gets no calls.</summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!value) {
					if (b.awoken) {
						Host.Call(b, "OnDisable");
					}
				} else if (!b.awoken) {
					if (!Host.building) {
						Host.Wake(b);
					}
				} else {
					Host.Call(b, "OnEnable");
				}
			}
		}

		/// <summary>Calls the method of that name, private ones too, on every behaviour that has it.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (MonoBehaviour b in Behaviours()) {
				Host.Call(b, methodName, value);
			}
		}

		internal List<MonoBehaviour> Behaviours()
		{
			return components.FindAll(c => c is MonoBehaviour && !c.destroyed).ConvertAll(c => (MonoBehaviour)c);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	/// <summary>Position and a turn about Y: the game's objects turn only about the vertical axis.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = eulerAngles + new Vector3(x, y, z);
		}

		/// <summary>Moves in the object's own space, as Unity's Translate does by default.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			double yaw = eulerAngles.y * System.Math.PI / 180.0;
			float cos = (float)System.Math.Cos(yaw);
			float sin = (float)System.Math.Sin(yaw);
			return new Vector3(direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}

		/// <summary>Runs to the first yield at once; the rest runs in later frames, while the object lasts.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		/// <summary>
		/// In Unity this stops only coroutines started by name, with StartCoroutine(string). That form
		/// is not offered here, so there is never one to stop.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
		}

		public void StopAllCoroutines()
		{
			Host.StopRoutines(this);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true) {
				Host.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : System.Attribute
	{
	}
}
