/*
 * Drives the character's head and limb IK on each animation pass. Awake caches the Animator, then
 * OnAnimatorIK aims the gaze at LookTarget and shifts hand and foot goals by offsets along the
 * character's own axes. Hands follow only in the Idle state.
 */
using UnityEngine;

namespace Sevens {
	public class Player : MonoBehaviour {
		public float weight;// 見る強さ
		public GameObject LookTarget;// 見るオブジェクト

		private Animator anime;
		private float sc = 1f;

		void Awake (){
			anime = GetComponent<Animator>();
		}

		void Update () {
		}


		void OnAnimatorIK(int layerIndex){
			// 見る目標物が自身ならスキップ
			if (LookTarget.transform.position == transform.position) {
				// Zero weights switch the gaze off, and returning here also skips the hand and
				// foot placement below.
				anime.SetLookAtWeight (0, 0, 0, 0, 0);
				return;
			}

			// 見る
			anime.SetLookAtWeight (weight, 0.4f, 0.9f, 0.8f, 0.4f);
			anime.SetLookAtPosition (LookTarget.transform.position);


			// 手置き
			if (anime.GetCurrentAnimatorStateInfo (layerIndex).IsName ("Idle")) {
				// In Idle, each hand moves 2.2 forward and 1.0 up and spreads 0.3 to its side; in
				// other states weight 0 leaves the animation in control.
				setIK (AvatarIKGoal.RightHand, transform.forward * 2.2f + transform.up * 1.0f - transform.right * 0.3f, 1.0f);
				setIK (AvatarIKGoal.LeftHand, transform.forward * 2.2f + transform.up * 1.0f + transform.right * 0.3f, 1.0f);
			}
			else {
				setIK (AvatarIKGoal.RightHand, transform.forward * 2.2f + transform.up * 1.0f, 0.0f);
				setIK (AvatarIKGoal.LeftHand, transform.forward * 2.2f + transform.up * 1.0f, 0.0f);
			}

			// 足置き
			setIK(AvatarIKGoal.RightFoot, transform.forward * 0.6f + transform.up * 3.0f- transform.right * 1.5f, 1.0f);
			// Both feet move 0.6 forward and 3.0 up at full weight in every state. The right foot
			// also shifts 1.5 and the left 1.0 toward the character's left.
			setIK(AvatarIKGoal.LeftFoot, transform.forward * 0.6f + transform.up * 3.0f- transform.right * 1.0f, 1.0f);
		}

		void setIK(AvatarIKGoal goal,Vector3 pos,float w){
			// The offset is added to the goal's current position, so with sc at 1 a pos of (0,1,0)
			// raises the goal by one unit.
			anime.SetIKPosition(goal, anime.GetIKPosition(goal) + pos * sc);
			anime.SetIKPositionWeight(goal, w);
		}

		void setIK2(AvatarIKGoal goal,Vector3 pos){
			Vector3 ikpos = GameObject.Find ("foot").transform.position;
			anime.SetIKPosition(goal, ikpos * sc);
			anime.SetIKPositionWeight(goal, 1.0f);
		}

		void setIKHint(AvatarIKHint goal,Vector3 pos){
			anime.SetIKHintPosition(goal, anime.GetIKHintPosition(goal) + pos * sc);
			anime.SetIKHintPositionWeight(goal, 1.0f);
		}
	}
}
