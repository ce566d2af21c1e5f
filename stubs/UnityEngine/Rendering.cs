// Stand-in for the Unity engine: renderers, assets, sound and animation, written from how the
// scripts under src/ use them. Nothing is drawn or played: the renderer's stand-in prints each
// new text or sprite as a line, and the speaker's stand-in is silent.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();

		internal override Component Clone() {
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class SpriteRenderer : Renderer {
		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				Show(shown?.name, value?.name);
				shown = value;
			}
		}
	}

	public class TextMesh : Component {
		string shown = string.Empty;

		public string text {
			get { return shown; }
			set {
				Show(shown, value);
				shown = value;
			}
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
		}
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public enum AvatarIKHint { LeftKnee, RightKnee, LeftElbow, RightElbow }

	public struct AnimatorStateInfo {
		internal string state;

		public bool IsName(string name) {
			return name == state;
		}
	}

	/// <summary>
	/// No animation is played: the state is always "Idle", weights have nothing to blend, and
	/// every IK goal starts each frame from the object's position.
	/// </summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		readonly Vector3[] goals = new Vector3[4];
		readonly Vector3[] hints = new Vector3[4];

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool(string name) {
			return parameters.TryGetValue(name, out bool value) && value;
		}

		public void SetTrigger(string name) {
			parameters[name] = true;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { state = "Idle" };
		}

		internal void ResetIK() {
			for (int i = 0; i < 4; i++)
				goals[i] = hints[i] = transform.position;
		}

		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) {
		}

		public void SetLookAtPosition(Vector3 position) {
		}

		public Vector3 GetIKPosition(AvatarIKGoal goal) {
			return goals[(int)goal];
		}

		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) {
			goals[(int)goal] = position;
		}

		public void SetIKPositionWeight(AvatarIKGoal goal, float weight) {
		}

		public Vector3 GetIKHintPosition(AvatarIKHint hint) {
			return hints[(int)hint];
		}

		public void SetIKHintPosition(AvatarIKHint hint, Vector3 position) {
			hints[(int)hint] = position;
		}

		public void SetIKHintPositionWeight(AvatarIKHint hint, float weight) {
		}
	}
}
