// Stand-in for the Unity engine's components that the scripts in src/ use: a character
// controller on a flat ground at y = 0, animation, sound and particles that only record that
// they play, and renderer and GUI values. No physics, rendering or sound beyond that.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
	}

	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move (Vector3 motion) {
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded)
				to.y = 0;
			transform.position = to;
			velocity = (to + from * -1) * (1 / Time.deltaTime);
		}
	}

	public class AnimationState {
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
	}

	public class Animation : Component {
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states[name] = new AnimationState ();
				return states[name];
			}
		}
		public void CrossFade (string animation) {
			playing = animation;
		}
		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
		public void Stop () {
			isPlaying = false;
		}
	}

	public class Material {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
