/*
 * Restricts a named clip on the target GameObject's Animation component to the transform found at
 * a given path under that object, optionally including its children. The work runs once in
 * OnEnter, and the action then finishes at once. A missing GameObject, Animation component or clip
 * makes it return without change.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Animation)]
    [Tooltip("Play an animation on a subset of the hierarchy. E.g., A waving animation on the upper body.")]
	public class AddMixingTransform : FsmStateAction {
        [RequiredField]
        [Tooltip("The GameObject playing the animation.")]
        [CheckForComponent(typeof(Animation))]
        public FsmOwnerDefault gameObject;

        [Tooltip("The name of the animation to mix. NOTE: The animation should already be added to the Animation Component on the GameObject.")]
        [RequiredField]
        public FsmString animationName;

        [Tooltip("The mixing transform. E.g., root/upper_body/left_shoulder")]
        [RequiredField]
        public FsmString transfrom;

        [Tooltip("If recursive is true all children of the mix transform will also be animated.")]
        public FsmBool recursive;
       

        /// <summary>
        /// Recursive defaults to true, so children of the mix transform are animated unless this is
        /// turned off.
        /// </summary>
        public override void Reset()
        {
            gameObject = null;
            animationName = string.Empty;
			transfrom = string.Empty;
            recursive = true;
        }

        public override void OnEnter()
        {
            DoAddMixingTransform();

            Finish();
        }

        void DoAddMixingTransform()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if (go == null || go.animation == null)
            {
                return;
            }
            // Indexing the Animation by name yields null when no clip with that name was added,
            // which ends the action early.
            AnimationState state = go.animation[animationName.Value];

            if (state == null)
            {
                return;
            }
			// The path is searched below the target's own transform, so a path such as
			// root/upper_body resolves relative to the GameObject.
			Transform mtrans = go.transform.Find( transfrom.Value );

            state.AddMixingTransform(mtrans, recursive.Value);
        }

    }
}
