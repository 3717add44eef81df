// Stand-in for the Unity engine: the components the scripts use, holding their state; nothing is drawn,
// heard or simulated.
namespace UnityEngine {

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Component {
	}

	public class AudioSource : Component {
		public float pitch = 1;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// No physics engine runs: a force, taken as an impulse on a unit mass, adds to the velocity.
	/// </summary>
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce (Vector3 force) {
			velocity = velocity + force;
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			AddForce (force);
		}
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	/// <summary>
	/// Filled by the host when it raises OnCollisionEnter.
	/// </summary>
	public class Collision {
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}
}
