// Stand-in for the Unity engine: objects, the scene and components, holding only what the game's
// scripts call. No physics or rendering: the host (Engine) runs the scripts and moves things.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Places a copy of the original's object in the scene, with copies of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			foreach (Component part in source.components.Where(p => !(p is Transform)))
				copy.components.Add(part.CopyFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		// Takes a GameObject out of the scene: it gets no more messages and is not found by tag.
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		internal Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();

		public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.active && g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.active && g.tag == tag).ToArray();

		// Calls the named method, whatever its access, on each of this object's scripts that has it.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;
		public AudioSource audio => gameObject.audio;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Transform GetChild(int index) => children[index];
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

		// Turns the forward axis towards the target, keeping the up axis upright.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)System.Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = (float)System.Math.Atan2(-d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}
}
