/*
 * Plays a reusable light flash. Restart activates the object and fades CfgLight from 0 up to its
 * configured intensity over half of CfgDuration, then back to 0, then deactivates the prefab,
 * which disables the light. The fades are iTween value tweens that call UpdateLight on each update
 * and chain to the next stage by method name: FadeLightIn, FadeLightOut, then Stop. A CfgDuration
 * of 1 gives a 0.5 second rise and a 0.5 second fall.
 */
using System.Collections;
using Level.Physics;
using Level.Traps.Base;
using PrefabCache;
using UnityEngine;
using System.Linq;
using Communication;

namespace Level.Effects
{
    public class LightFlash : ReusablePrefab
    {
        public float CfgDuration;
        public Light CfgLight;

        private Hashtable _ht_FadeLightIn;
        private Hashtable _ht_FadeLightOut;
        private float _lightMaxIntensity;

        private void FadeLightIn()
        {
            if (_ht_FadeLightIn == null)
            {
                // The peak is read once, on the first flash, before the intensity is zeroed below;
                // later flashes reuse it.
                _lightMaxIntensity = CfgLight.intensity;

                _ht_FadeLightIn = new Hashtable();
                _ht_FadeLightIn["time"] = CfgDuration / 2;
                _ht_FadeLightIn["from"] = 0f;
                _ht_FadeLightIn["to"] = _lightMaxIntensity;
                _ht_FadeLightIn["easetype"] = iTween.EaseType.easeInExpo;
                _ht_FadeLightIn["onupdatetarget"] = gameObject;
                _ht_FadeLightIn["onupdate"] = "UpdateLight";
                _ht_FadeLightIn["oncompletetarget"] = gameObject;
                _ht_FadeLightIn["oncomplete"] = "FadeLightOut";
            }

            CfgLight.intensity = 0;
            CfgLight.enabled = true;

            iTween.ValueTo(gameObject, _ht_FadeLightIn);
        }

        private void FadeLightOut()
        {
            if (_ht_FadeLightOut == null)
            {
                _ht_FadeLightOut = new Hashtable();
                _ht_FadeLightOut["time"] = CfgDuration / 2;
                // Depends on FadeLightIn having set _lightMaxIntensity, which it does before
                // chaining here.
                _ht_FadeLightOut["from"] = _lightMaxIntensity;
                _ht_FadeLightOut["to"] = 0f;
                _ht_FadeLightOut["easetype"] = iTween.EaseType.easeInExpo;
                _ht_FadeLightOut["onupdatetarget"] = gameObject;
                _ht_FadeLightOut["onupdate"] = "UpdateLight";
                _ht_FadeLightOut["oncompletetarget"] = gameObject;
                _ht_FadeLightOut["oncomplete"] = "Stop";
            }

            iTween.ValueTo(gameObject, _ht_FadeLightOut);
        }

        private void OnPrefabDeactivated(ReusablePrefab deactivatedPrefab)
        {
            CfgLight.enabled = false;
        }

        private void Start()
        {
            PrefabDeactivated += OnPrefabDeactivated;
        }

        private void Stop()
        {
            DeactivatePrefab();
        }

        private void UpdateLight(float value)
        {
            CfgLight.intensity = value;
        }

        public override void Restart()
        {
            gameObject.active = true;

            FadeLightIn();
        }
    }
}
