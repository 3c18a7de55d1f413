// Stand-in for the Unity engine: the components and assets the game's scripts use, as plain data.
// Nothing moves by itself: forces change velocities, and the host moves objects.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public float maxAngularVelocity = 7;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);

		// Angular velocity is held within maxAngularVelocity.
		public void AddTorque(Vector3 torque)
		{
			angularVelocity += torque * Time.deltaTime;
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
	}

	public class Collider : Component { }

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Camera : Behaviour
	{
		// The enabled camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				Camera camera = GameObject.FindWithTag("MainCamera")?.camera;
				return camera != null && camera.enabled ? camera : null;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		// The clip that Play last started.
		public AudioClip playing;
		public void Play() => playing = clip;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class MeshRenderer : Component { public Material material = new Material(); }

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		// For the host: the clip has ended.
		public void Stop() => isPlaying = false;
	}
}
