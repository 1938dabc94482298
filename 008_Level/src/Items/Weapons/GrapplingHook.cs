/*
 * Runs a grappling hook weapon that fires through its raycast base class, turns each projectile
 * impact into a rope that holds the player, and lets the player reel in or pay out while hooked.
 * UseItem works as a toggle: the first fire press sets _ropeActive, fires and starts a repeating
 * 0.1 second timer, while a second press, a jump, a teleport or the player's death tears the ropes
 * down. FireProjectile subscribes ProjectileOnImpact to the live projectiles, and that handler
 * spawns a rope from the cached prefab at the hit point. Update records the wanted length change
 * each frame, and UpdateRopeLength applies it on the timer.
 */
#region

using System.Collections.Generic;
using Level.Characters.Base;
using Level.Items.Weapons.Base;
using Level.LevelGeometry;
using Level.Physics;
using Level.Projectiles.Base;
using PrefabCache;
using UnityEngine;
using Random = UnityEngine.Random;

#endregion

namespace Level.Items.Weapons
{
    public class GrapplingHook : RaycastBasedWeapon
    {
        /// <summary>
        /// Holds every rope made by an impact since the last DestroyRopes, and ElongateRope and
        /// ShortenRope act on all of them together.
        /// </summary>
        private List<Rope> _activeRopes = new List<Rope>();
        private bool _ropeActive;
        private const float RopeLengthUpdateIntervall = 0.1f;
        /// <summary>
        /// Update writes this value and UpdateRopeLength reads and resets it, so the length changes
        /// by at most one step per 0.1 second tick, however many frames the stick was held.
        /// </summary>
        private RopeStatus _wantedRopeUpdateStatus = RopeStatus.DoNothing;
        public Rope CfgRopePrefab = null;

        /// <summary>
        /// Clearing the flag lets the next UseItem fire a new hook instead of treating it as a
        /// release; the length updates stop until then, and a length request not yet applied is dropped.
        /// </summary>
        private void DestroyRopes()
        {
            _ropeActive = false;
            CancelInvoke("UpdateRopeLength");
            _wantedRopeUpdateStatus = RopeStatus.DoNothing;
            foreach (var rope in _activeRopes)
            {
                rope.DestroyRope();
            }
            _activeRopes.Clear();
        }

        private void ProjectileOnImpact(object sender, Projectile.OnImpactEventArgs args)
        {
            (sender as Projectile).Impact -= ProjectileOnImpact;
            // If the hook was released before the projectile landed, the hit creates no rope.
            if (!_ropeActive)
            {
                return;
            }

            var newRope = PrefabCache.PrefabCache.Instance.Instantiate (CfgRopePrefab) as Rope;
            var pos = args.HitPosition;
            // The anchor takes the player's depth so the rope lies in the plane the player moves
            // in.
            pos.z = Level.Instance.PlayerCharacterInstance.transform.position.z;

            // A hit rigidbody is passed on to the rope, and otherwise only the two positions are
            // given.
            if (args.RigidbodyHit)
            {
                newRope.Initialize(pos, Level.Instance.PlayerCharacterInstance.transform.position, args.RigidbodyHit);
            }
            else
            {
                newRope.Initialize(pos, Level.Instance.PlayerCharacterInstance.transform.position);
            }

            newRope.AttachRigidbody(Level.Instance.PlayerCharacterInstance.rigidbody);
            _activeRopes.Add(newRope);
        }

        private void Update()
        {
            // Only a near-full push past 0.999 counts, so a light tilt leaves the length alone: up
            // requests Shorten and down requests Elongate.
            if (Input.GetAxis("Vertical") > .999f)
            {
                _wantedRopeUpdateStatus = RopeStatus.Shorten;
            }
            else if (Input.GetAxis("Vertical") < -.999f)
            {
                _wantedRopeUpdateStatus = RopeStatus.Elongate;
            }

            if (Input.GetButtonDown("Jump"))
            {
                DestroyRopes();
            }
        }

        private void UpdateRopeLength()
        {
            switch (_wantedRopeUpdateStatus)
            {
                case RopeStatus.Shorten:
                    ShortenRope();
                    break;
                case RopeStatus.Elongate:
                    ElongateRope();
                    break;
                case RopeStatus.DoNothing:
                    break;
            }
            // Resetting after each tick means one request changes the length once, not on every
            // later tick.
            _wantedRopeUpdateStatus = RopeStatus.DoNothing;
        }

        protected override void FireProjectile()
        {
            base.FireProjectile();

            foreach (var projectile in ActiveProjectiles)
            {
                projectile.Impact += ProjectileOnImpact;
            }
        }

        protected override void OnPlayerTeleport(TeleportObjectEventArgs args)
        {
            base.OnPlayerTeleport(args);
            DestroyRopes();
        }

        protected override void OnCharacterKilled(object sender, CharacterKilledEventHandlerArgs args)
        {
            base.OnCharacterKilled(sender, args);
            DestroyRopes();
        }

        protected override void ProjectileOnDeath(object sender, Projectile.OnDeathEventArgs args)
        {
            base.ProjectileOnDeath(sender, args);
            (sender as Projectile).Impact -= ProjectileOnImpact;
        }

        public void ElongateRope()
        {
            foreach (var rope in _activeRopes)
            {
                rope.ElongateRope();
            }
        }

        public void ShortenRope()
        {
            foreach (var rope in _activeRopes)
            {
                rope.ShortenRope();
            }
        }

        public override void UseItem(Inventory.Args.IItemUsageArgs args)
        {
            // The cast throws if args is not an IWeaponUsageArgs, and only BeginFire acts, so
            // holding or releasing the button does nothing.
            if (((IWeaponUsageArgs)args).State == WeaponUsageArgs.FireingState.BeginFire)
            {
                if (!_ropeActive)
                {
                    _ropeActive = true;
                    base.UseItem(args);
                    InvokeRepeating("UpdateRopeLength", RopeLengthUpdateIntervall, RopeLengthUpdateIntervall);
                }
                else
                {
                    DestroyRopes();
                }
            }
        }

        private enum RopeStatus
        {
            Shorten,
            Elongate,
            DoNothing
        }
    }
}
