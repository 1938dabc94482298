/*
 * Serves as the base for trigger-volume traps: an object on an affected layer fires the subclass
 * effect, then the trap stays locked for CfgCooldown seconds, or for good if it is one-shot.
 */
using UnityEngine;

namespace Level.Traps.Base
{
    public abstract class Trap : MonoBehaviour
    {
        public LayerMask AffectedLayers;
        public bool CfgActivateOnlyOnce;
        public float CfgCooldown;
        protected abstract void TriggerTrapEffects(GameObject objectEntered);
        private bool _trapReady = true;

        void OnTriggerEnter (Collider col)
		{
            if(_trapReady == true)
			{
                // For example, an object on layer 8 tests bit 256 of AffectedLayers.
                if ((AffectedLayers & (1 << col.gameObject.layer)) > 0)
                {
                    _trapReady = false;
                    TriggerTrapEffects (col.gameObject);
                    if (CfgActivateOnlyOnce == false)
                    {
                        Invoke("ResetTrap", CfgCooldown);
                    }
                }
			}
		}

		protected virtual void Start()
		{
			collider.isTrigger = true;
		}

		protected virtual void ResetTrap()
		{
			_trapReady = true;
        }
    }
}
