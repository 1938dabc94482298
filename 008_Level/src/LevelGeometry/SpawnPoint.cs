/*
 * A checkpoint that becomes the player's respawn location when the player enters its trigger.
 * Activation broadcasts SpawnActivated through the level's communication component, and each other
 * spawn point that receives it turns its sound, particles and light off, so the most recent
 * activation wins. When the level reports a killed character, only an active spawn point schedules
 * a respawn after the level's delay, placing the player at its position plus the offset and
 * spawning the optional effect. Start subscribes both handlers and OnDestroy removes them.
 */
using System;
using Communication;
using PrefabCache;
using UnityEngine;

namespace Level.LevelGeometry
{
    [RequireComponent(typeof(Collider))]
    [RequireComponent(typeof(AudioSource))]
    public class SpawnPoint : MonoBehaviour
    {
        private class SpawnActivatedEventArgs : EventArgs
        {
            public SpawnActivatedEventArgs(SpawnPoint activatedSpawnPoint)
            {
                ActivatedSpawnPoint = activatedSpawnPoint;
            }
            public SpawnPoint ActivatedSpawnPoint { get; private set; }
        }
        
        /// <summary>
        /// Offset character spawn position - useful in 3D since the character wont potentially go through the ground.
        /// </summary>
        public Vector3 CfgCharacterSpawnOffset = new Vector3(0.0f, 2.0f, 0.0f);

        public Light CfgLight;
        public ParticleSystem CfgParticleSystem;
        public ReusablePrefab CfgRespawnEffect;

        private bool _spawnActive;

        private void ActivateSpawn()
        {
            Level.Instance.CommunicationComponent.BroadcastEvent("SpawnActivated", new SpawnActivatedEventArgs(this));

            _spawnActive = true;
            audio.Play();
            if (CfgParticleSystem)
                CfgParticleSystem.Play();
            if (CfgLight)
                CfgLight.enabled = true;
        }

        private void AnotherSpawnActivatedEvenHandler(SpawnActivatedEventArgs args)
        {
            // The sender receives its own broadcast as well, so it skips itself here.
            if(args.ActivatedSpawnPoint != this)
                DeActivateSpawn();
        }

        private void DeActivateSpawn()
        {
            _spawnActive = false;
            audio.Stop();
            if (CfgParticleSystem)
                CfgParticleSystem.Stop();
            if (CfgLight)
                CfgLight.enabled = false;

        }

        private void InstanceOnCharacterKilled(object sender, Characters.Base.CharacterKilledEventHandlerArgs args)
        {
            if(_spawnActive)
                Invoke("RespawnCharacter", Level.Instance.PlayerCharacterRespawnDelay);
        }

        private void OnTriggerEnter(Collider col)
        {
            // Entering a point that is already active does nothing, so the broadcast and sound
            // happen only on the first entry after deactivation.
            if(!_spawnActive && col.gameObject.layer == Level.Instance.PlayerLayer)
                ActivateSpawn();
        }
        
        private void RespawnCharacter()
        {
            Level.Instance.RespawnPlayerCharacter(transform.position + CfgCharacterSpawnOffset);

            if (CfgRespawnEffect)
                PrefabCache.PrefabCache.Instance.Instantiate(CfgRespawnEffect, transform.position);
        }

        private void Start()
        {
            Level.Instance.CharacterKilled += InstanceOnCharacterKilled;
            Level.Instance.CommunicationComponent.SubscribeToEvent<SpawnActivatedEventArgs>("SpawnActivated", AnotherSpawnActivatedEvenHandler);
        }

        /// <summary>
        /// The level outlives its scene, so a spawn point destroyed by a level load leaves its events.
        /// </summary>
        private void OnDestroy()
        {
            Level.Instance.CharacterKilled -= InstanceOnCharacterKilled;
            Level.Instance.CommunicationComponent.UnSubscribeFromEvent<SpawnActivatedEventArgs>("SpawnActivated", AnotherSpawnActivatedEvenHandler);
        }
    }
}
