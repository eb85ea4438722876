// Stand-in for Unity's built-in components and engine settings the scripts touch: Camera, Collider (a box
// in x and y), Rigidbody (a marker), AudioClip, AudioSource (Play logs; playing for one second; a destroyed
// one cannot be reached), AudioListener, Texture and iPhoneKeyboard's autorotate flags.
using System;

namespace UnityEngine {

	public class Camera : Component {
		// The Camera on the active object tagged MainCamera.
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera {
			get { return main; }
		}
	}

	public class Collider : Component {
		public Vector3 size;

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Rigidbody : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		float playedAt = float.MinValue;

		public bool isPlaying {
			get {
				gameObject.Alive();
				return Time.time - playedAt < 1;
			}
		}

		public void Play() {
			gameObject.Alive();
			playedAt = Time.time;
			Debug.Log("Sound: " + name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Texture : Object {
	}

	public static class iPhoneKeyboard {
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}
}
