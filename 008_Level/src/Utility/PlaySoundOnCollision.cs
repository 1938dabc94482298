/*
 * Plays a random clip at a randomised pitch when a collision's summed impact force reaches the
 * threshold.
 */
using UnityEngine;

namespace Level.Utility
{
    [RequireComponent(typeof(AudioSource))]
    public class PlaySoundOnCollision : MonoBehaviour
    {
        public float CfgBasePitch = 1.0f;
        public AudioClip[] CfgAudioClips;
        public float CfgCollisionImpactForceSumThreshold;
        public float CfgRandomPitch;

        private void OnCollisionEnter(Collision col)
        {
            if(col.impactForceSum.magnitude >= CfgCollisionImpactForceSumThreshold)
            {
                audio.pitch = CfgBasePitch + Random.Range(-CfgRandomPitch, CfgRandomPitch);
                // The integer Random.Range excludes its upper bound, so any index into
                // CfgAudioClips can be chosen.
                audio.PlayOneShot(CfgAudioClips[Random.Range(0, CfgAudioClips.Length)]);
            }
        }
    }
}
