/*
 * Drives a physics-based side-scrolling character on a Rigidbody. Callers set intent through
 * StartMoveLeft, StartMoveRight, StopMoving and Jump, and FixedUpdate turns that intent into
 * forces and velocity on every physics step. Jump only records a JumpStatus and starts a timer;
 * FixedUpdate then applies the matching upward or wall-away velocity until the timer or a jump
 * release resets it. Ground and wall detection use sphere and capsule casts whose hit data is
 * stored in fields that later steps read. The required HealthProperty deactivates the object and
 * raises CharacterKilled when depleted, while Respawn restores it; Start must run first, since it
 * caches components before calling the subclass Initialize.
 */
using System;

using DamageSystem.Args;
using DamageSystem.Base;

using UnityEngine;

namespace Level.Characters.Base
{
    [RequireComponent(typeof (Rigidbody))]
    [RequireComponent(typeof (CapsuleCollider))]
    [RequireComponent(typeof (AudioSource))]
    [RequireComponent(typeof (HealthProperty))]
    public abstract class Character : MonoBehaviour, ICharacter
    {
        /// <summary>
        /// Jump phase read by FixedUpdate; any value but NotJumping rewrites the velocity on every
        /// physics step and suspends ground checks until it is reset.
        /// </summary>
        protected enum JumpStatus
        {
            NotJumping,
            NormalJump,
            DoubleJump,
            Walljump
        }

        public DamageSystem.Base.IHealthProperty HealthProperty { get; protected set; }

        /// <summary>
        /// Distance of the sideways capsule casts in HasAdjacentObject, which decide whether a
        /// mid-air jump becomes a walljump.
        /// </summary>
        public float AdjacentObjectsRaycastDistance = 0.1f;
        /// <summary>
        /// Filled by HasAdjacentObject; FixedUpdate reads its normal to push a walljump away from
        /// the wall.
        /// </summary>
        protected RaycastHit AdjacentObjectHitInfo;
        public LayerMask AdjecantObjectDetectionLayerMask;
        /// <summary>
        /// Fraction of HorizontalSpeed added as a velocity change on each airborne physics step.
        /// </summary>
        public float AirControl;
        public float CfgGroundCheckDistance;
        public LayerMask CfgGroundCheckLayers;

        /// <summary>
        /// Seconds a held jump keeps overriding vertical velocity; with the defaults the character
        /// rises at 10 units per second for up to 0.2 seconds.
        /// </summary>
        public float CfgJumpTime = 0.2f;
        public float CfgJumpVelocity = 10f;

        public Transform CollisionEffect;
        public AudioClip CollisionSound;

        /// <summary>
        /// The sign of x gives the wanted direction and its size scales the applied force.
        /// </summary>
        protected Vector3 CurrentWantedMovementDirection;
        public bool DoubleJumpEnabled;
        /// <summary>
        /// Cleared when a double jump is used and set again on every physics step the character is
        /// grounded.
        /// </summary>
        protected bool DoubleJumpReady = true;

        /// <summary>
        /// Written by GroundedCheck; its rigidbody lets braking work relative to a moving platform.
        /// </summary>
        protected RaycastHit GroundHitInfo;
        protected bool Grounded;

        public float HorizontalSpeed;

        public AudioClip JumpSound;

        public float MaxAirSpeed;
        /// <summary>
        /// Above this horizontal speed, air control can no longer add speed in the current
        /// direction of travel, only turn the character around.
        /// </summary>
        public float MaxAirSpeedThroughAirControl;

        public float MaxGroundSpeed;

        /// <summary>
        /// Scratch copy used to change one component of the rigidbody velocity before writing it
        /// back.
        /// </summary>
        protected Vector3 TempVelocity;

        protected Collider ThisCollider;
        protected Rigidbody ThisRigidbody;
        protected Transform ThisTransform;

        /// <summary>
        /// Minimum relative collision speed that spawns CollisionEffect; slower hits only play the
        /// sound.
        /// </summary>
        public float VelocityThreshholdForCollisionEffect = 3f;

        public AudioClip WalkSound;

        protected JumpStatus WantedJumpBehaviour;
        private float _distanceToGround;

        //Events
        public event DestroyedEventHandler CharacterInstanceDestroyed;
        public event KilledEventHandler CharacterKilled;
        public event RespawnedEventHandler CharacterRespawned;

        /// <summary>
        /// A Begin press picks the first match: a normal jump when grounded and idle, else a
        /// walljump when a wall is beside the character, else a double jump if enabled and still
        /// available. An End release cuts the jump short, which gives a variable jump height.
        /// </summary>
        public void Jump(JumpArgs args)
        {
            if (args.Status == JumpArgs.JumpControlStatus.Begin)
            {
                if (Grounded && WantedJumpBehaviour == JumpStatus.NotJumping)
                {
                    if (args.Status == JumpArgs.JumpControlStatus.Begin)
                    {
                        PlayJumpSound();

                        WantedJumpBehaviour = JumpStatus.NormalJump;
                        // The timer ends the jump after CfgJumpTime even if the button stays held.
                        StartJumpTimer();
                    }
                }
                else if (HasAdjacentObject())
                {
                    if (args.Status == JumpArgs.JumpControlStatus.Begin)
                    {
                        PlayJumpSound();

                        WantedJumpBehaviour = JumpStatus.Walljump;
                        StartJumpTimer();
                    }
                }
                else
                {
                    if (DoubleJumpEnabled)
                    {
                        if (DoubleJumpReady && args.Status == JumpArgs.JumpControlStatus.Begin)
                        {
                            // Cleared before jumping, so repeated Begin presses in the air cannot
                            // chain double jumps until the character is grounded again.
                            DoubleJumpReady = false;

                            PlayJumpSound();

                            WantedJumpBehaviour = JumpStatus.DoubleJump;
                            StartJumpTimer();
                        }
                    }
                }
            }
            else if (args.Status == JumpArgs.JumpControlStatus.End)
            {
                if (WantedJumpBehaviour != JumpStatus.NotJumping)
                {
                    ResetWantedJumpBehaviour();
                    // Cancels the pending reset, so a stale timer from this jump cannot cut off a
                    // later one.
                    StopJumpTimer();
                }
            }
        }

        public void Kill()
        {
            // Only ApplyDamage raises HealthProperty's depletion event, which disables the
            // character, so health is set to 0 and then hit with zero damage.
            HealthProperty.Health = 0;
            HealthProperty.ApplyDamage(new ApplyDamageEventArgs(0));
        }

        /// <summary>
        /// Restores full health and reactivates the object that was deactivated on death;
        /// velocities are zeroed so momentum from before death does not carry over.
        /// </summary>
        public void Respawn(Vector3 position)
        {
            transform.position = position;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            HealthProperty.Health = HealthProperty.MaxHealth;
            gameObject.SetActiveRecursively(true);

            if (CharacterRespawned != null)
                CharacterRespawned(this, new RespawnedEventArgs());
        }

        private void FixedUpdate()
        {
            // All characters freeze while the level reports the player character dead, including
            // characters that are not the player.
            if (!Level.Instance.PlayerCharacterAlive)
                return;

            Vector3 velocity = ThisRigidbody.velocity;

            switch (WantedJumpBehaviour)
            {
                // Ground is rechecked only while not jumping, so a jump in progress is not
                // mistaken for standing on the floor it just left.
                case JumpStatus.NotJumping:
                    GroundedCheck();
                    break;

                case JumpStatus.NormalJump:
                    Grounded = false;
                    velocity.y = CfgJumpVelocity;
                    ThisRigidbody.velocity = velocity;
                    break;

                case JumpStatus.DoubleJump:
                    Grounded = false;
                    velocity.y = CfgJumpVelocity;
                    ThisRigidbody.velocity = velocity;
                    break;

                case JumpStatus.Walljump:
                    Grounded = false;
                    // The wall normal points away from the wall: for a wall on the left with
                    // normal (1,0,0) and CfgJumpVelocity 10, the velocity becomes (10,10,0), up
                    // and away.
                    ThisRigidbody.velocity = (Vector3.up + AdjacentObjectHitInfo.normal) * CfgJumpVelocity;
                    break;
            }

            // Without input, braking applies an acceleration equal to minus the velocity, measured
            // relative to the ground's rigidbody if there is one, so the character slows toward
            // rest or toward the platform's speed.
            if (Grounded)
            {
                DoubleJumpReady = true;

                if (GetCurrentWantedMovementDirectionX() != 0)
                {
                    // Play walk sound.
                    PlayWalkSound();

                    // Acceleration mode ignores mass; the speed cap is applied afterwards by
                    // EnforceHorizontalSpeedLimit.
                    ThisRigidbody.AddForce(Vector3.right * CurrentWantedMovementDirection.x * HorizontalSpeed, ForceMode.Acceleration);
                }
                else
                {
                    // Stop walk sound.
                    StopWalkSound();

                    // Stop automatically if there is no input.
                    if (!GroundHitInfo.rigidbody)
                        ThisRigidbody.AddForce(-ThisRigidbody.velocity, ForceMode.Acceleration);
                    else
                        ThisRigidbody.AddForce(-(ThisRigidbody.velocity - GroundHitInfo.rigidbody.velocity), ForceMode.Acceleration);
                }

                // The cap runs after this step's forces and clamps only x, so falls and jumps keep
                // their vertical speed.
                EnforceHorizontalSpeedLimit();
            }
            else
            {
                // StopWalkSound leaves a playing jump clip alone, so it can finish in the air.
                StopWalkSound();

                // Get movement direction. -1=Moving Left, 1=Moving Right
                int currentMovementDirection = GetMovementDirectionX();

                // Get wanted movement direction. -1=Left, 1=Right
                int wantedMovementDirection = GetCurrentWantedMovementDirectionX();

                // Check if moving against a wall. If there is a Wall and we want to move towards it.
                bool movingAgainstObject = IsMovingAgainstObject();

                // No sideways force is added while a wall lies within one unit in the current or
                // wanted direction.
                if (!movingAgainstObject) // not against object
                    // Limit air speed in such a way that character can not be accelerated anymore. If air
                    // speed is too high and character wants to move towards the direction he is currently
                    // facing, then do not let him accelerate. However, it he wants to move into another
                    // direction, let him accelerate.
                    if (Mathf.Abs(ThisRigidbody.velocity.x) < MaxAirSpeedThroughAirControl || wantedMovementDirection != 0 && wantedMovementDirection != currentMovementDirection)
                        // Apply movement physics like when grounded, but reduced. With this formula achieving full speed will take some time.
                        ThisRigidbody.AddForce(Vector3.right * CurrentWantedMovementDirection.x * HorizontalSpeed * AirControl, ForceMode.VelocityChange);

                // Clamps the full velocity, vertical part included, so falling speed is limited by
                // MaxAirSpeed too.
                EnforceInAirSpeedLimit();
            }
        }

        /// <summary>
        /// Casts a sphere of the collider's half-width downward; a hit counts as ground only if its
        /// normal has y above 0.5, which means slopes under 60 degrees. A hit on a steeper surface
        /// leaves Grounded unchanged.
        /// </summary>
        private void GroundedCheck()
        {
            // check raycast from top to down
            if (UnityEngine.Physics.SphereCast(transform.position, collider.bounds.extents.x, -Vector3.up, out GroundHitInfo, CfgGroundCheckDistance, CfgGroundCheckLayers))
            {
                // player is touching the ground
                if (GroundHitInfo.normal.y > 0.5f)
                {
                    Grounded = true;
                    return;
                }
            }
            else
            {
                // player is not touching the ground
                Grounded = false;
            }
        }

        private void HealthPropertyOnDamaged(HealthProperty.ApplyDamageExtendedEventArgs applyDamageExtendedEventArgs)
        {
        }

        private void HealthPropertyOnHealed(HealthProperty.RestoreLifepointsExtendedEventArgs restoreLifepointsExtendedEventArgs)
        {
        }

        /// <summary>
        /// Deactivating the object stops its updates and physics until Respawn reactivates it.
        /// </summary>
        private void HealthPropertyOnLifepointsDepleted(object sender, LifepointsDepletedEventArgs args)
        {
            gameObject.SetActiveRecursively(false);

            if (CharacterKilled != null)
                CharacterKilled.Invoke(this, new CharacterKilledEventHandlerArgs());
        }

        private void OnDestroy()
        {
            if (CharacterInstanceDestroyed != null)
                CharacterInstanceDestroyed.Invoke(this, new CharacterInstanceDestroyedEventHandlerArgs());
        }

        private void ResetWantedJumpBehaviour()
        {
            WantedJumpBehaviour = JumpStatus.NotJumping;
        }

        /// <summary>
        /// Components are cached and the health handlers subscribed before Initialize, so
        /// subclasses can rely on them there.
        /// </summary>
        private void Start()
        {
            Grounded = false;

            // Init all private members
            ThisTransform = transform;
            ThisRigidbody = rigidbody;
            ThisCollider = collider;
            _distanceToGround = collider.bounds.extents.y + 0.1f;

            // Get the healthproperty component
            HealthProperty = GetComponent<HealthProperty>();

            // Add event handler after the components are available
            HealthProperty.LifepointsDepleted += HealthPropertyOnLifepointsDepleted;
            HealthProperty.Damaged += HealthPropertyOnDamaged;
            HealthProperty.Healed += HealthPropertyOnHealed;

            Initialize();
        }

        private void StartJumpTimer()
        {
            // Invoke finds the method by name, so renaming ResetWantedJumpBehaviour also means
            // updating this string and the one in StopJumpTimer.
            Invoke("ResetWantedJumpBehaviour", CfgJumpTime);
        }

        private void StopJumpTimer()
        {
            CancelInvoke("ResetWantedJumpBehaviour");
        }

        public void StartMoveLeft()
        {
            CurrentWantedMovementDirection = -Vector3.right;
        }

        public void StartMoveLeft(float speed)
        {
            CurrentWantedMovementDirection = -Vector3.right * speed;
        }

        public void StartMoveRight()
        {
            CurrentWantedMovementDirection = Vector3.right;
        }

        public void StartMoveRight(float speed)
        {
            CurrentWantedMovementDirection = Vector3.right * speed;
        }

        public void StopMoving()
        {
            CurrentWantedMovementDirection = Vector3.zero;
        }

        protected abstract void Initialize();

        /// <summary>
        /// Clamps only horizontal speed, to just under MaxGroundSpeed and keeping the sign: with
        /// MaxGroundSpeed 5, an x velocity of -7 becomes -4.9.
        /// </summary>
        protected void EnforceHorizontalSpeedLimit()
        {
            float velX = Mathf.Abs(ThisRigidbody.velocity.x) - MaxGroundSpeed;
            if (velX > 0)
            {
                TempVelocity = ThisRigidbody.velocity;

                if (TempVelocity.x > 0)
                {
                    TempVelocity.x = MaxGroundSpeed - 0.1f;
                }
                else
                {
                    TempVelocity.x = -MaxGroundSpeed + 0.1f;
                }

                ThisRigidbody.velocity = TempVelocity;
            }
        }

        /// <summary>
        /// The 0.1 margin leaves the result just under the limit: with MaxAirSpeed 20, a speed of
        /// 25 becomes 19.9 in the same direction.
        /// </summary>
        protected void EnforceInAirSpeedLimit()
        {
            if (ThisRigidbody.velocity.magnitude > MaxAirSpeed)
            {
                ThisRigidbody.velocity = Vector3.ClampMagnitude(ThisRigidbody.velocity, MaxAirSpeed - 0.1f);
            }
        }

        // Returns -1 for left, 1 for right and 0 for no wanted movement.
        protected int GetCurrentWantedMovementDirectionX()
        {
            // Any speed passed to StartMoveLeft or StartMoveRight counts by its sign, while forces
            // still use the scaled x.
            if (CurrentWantedMovementDirection.x > 0f)
            {
                return 1;
            }
            if (CurrentWantedMovementDirection.x < 0f)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Sign of the actual horizontal velocity, which the air-control logic compares with the
        /// wanted direction.
        /// </summary>
        protected int GetMovementDirectionX()
        {
            int currentMovementDirection = 0;
            if (ThisRigidbody.velocity.x > 0f)
            {
                currentMovementDirection = 1;
            }
            else if (ThisRigidbody.velocity.x < 0f)
            {
                currentMovementDirection = -1;
            }
            return currentMovementDirection;
        }

        /// <summary>
        /// Casts a capsule from the pivot up to the collider's height, 0.1 narrower than the
        /// collider, first to the left and then to the right. Because &amp;&amp; short-circuits, a
        /// hit on the left keeps its data in AdjacentObjectHitInfo and the right cast is skipped.
        /// </summary>
        protected bool HasAdjacentObject()
        {
            if (!UnityEngine.Physics.CapsuleCast(transform.TransformPoint(Vector3.zero), transform.TransformPoint(new Vector3(0f, ThisCollider.bounds.size.y, 0f)), ThisCollider.bounds.extents.x - 0.1f, -Vector3.right, out AdjacentObjectHitInfo, AdjacentObjectsRaycastDistance, AdjecantObjectDetectionLayerMask)
                && !UnityEngine.Physics.CapsuleCast(transform.TransformPoint(Vector3.zero), transform.TransformPoint(new Vector3(0f, ThisCollider.bounds.size.y, 0f)), ThisCollider.bounds.extents.x - 0.1f, Vector3.right, out AdjacentObjectHitInfo, AdjacentObjectsRaycastDistance, AdjecantObjectDetectionLayerMask))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same capsule as HasAdjacentObject, but cast one unit along the actual direction
        /// and then the wanted direction; a hit in either counts as touching, and the hit data is
        /// discarded.
        /// </summary>
        protected bool IsMovingAgainstObject()
        {
            int currentMovementDirectionX = GetMovementDirectionX();
            int wantedMovementDirectionX = GetCurrentWantedMovementDirectionX();
            bool touchingObject = true;
            RaycastHit hitInfo;

            Vector3 currentDir = new Vector3(currentMovementDirectionX, 0, 0);
            Vector3 wantDir = new Vector3(wantedMovementDirectionX, 0, 0);

            if (!UnityEngine.Physics.CapsuleCast(transform.TransformPoint(Vector3.zero), transform.TransformPoint(new Vector3(0f, ThisCollider.bounds.size.y, 0f)), ThisCollider.bounds.extents.x - 0.1f, currentDir, out hitInfo, 1f, AdjecantObjectDetectionLayerMask)
                && !UnityEngine.Physics.CapsuleCast(transform.TransformPoint(Vector3.zero), transform.TransformPoint(new Vector3(0f, ThisCollider.bounds.size.y, 0f)), ThisCollider.bounds.extents.x - 0.1f, wantDir, out hitInfo, 1f, AdjecantObjectDetectionLayerMask))
            {
                touchingObject = false;
            }

            return touchingObject;
        }

        /// <summary>
        /// The sound plays on every contact; the effect spawns only above the speed threshold,
        /// rotated so its up axis matches the contact normal.
        /// </summary>
        protected virtual void OnCollisionEnter(Collision col)
        {
            PlayCollisionSound();

            if (col.relativeVelocity.magnitude > VelocityThreshholdForCollisionEffect)
            {
                // Get first point of contact
                ContactPoint cp = col.contacts[0];

                Quaternion rotation = Quaternion.FromToRotation(Vector3.up, cp.normal);
                Vector3 position = cp.point;

                // Spawn the bullet splash and fix its rotation
                SpawnCollisionEffect(position, rotation);
            }
        }

        /// <summary>
        /// Silent once health is zero; PlayOneShot does not replace the clip currently assigned to
        /// the source.
        /// </summary>
        protected void PlayCollisionSound()
        {
            if (CollisionSound && HealthProperty.Health > 0)
            {
                audio.PlayOneShot(CollisionSound);
            }
        }

        /// <summary>
        /// Replaces whatever clip is playing, the walk loop included, and plays the jump clip once.
        /// </summary>
        protected void PlayJumpSound()
        {
            if (!JumpSound)
                return;

            audio.Stop();
            audio.loop = false;
            audio.clip = JumpSound;
            audio.Play();
        }

        /// <summary>
        /// Starts only when the source is idle, so a playing jump clip is not interrupted and the
        /// loop is not restarted on every step.
        /// </summary>
        protected void PlayWalkSound()
        {
            if (!audio.isPlaying)
            {
                audio.clip = WalkSound;
                audio.loop = true;
                audio.Play();
            }
        }

        /// <summary>
        /// This overload uses the character's own rotation instead of a contact normal.
        /// </summary>
        protected void SpawnCollisionEffect(Vector3 pos)
        {
            // Spawn a splash where the bullet hit something
            if (CollisionEffect)
            {
                Instantiate(CollisionEffect, pos, ThisTransform.rotation);
            }
        }

        protected void SpawnCollisionEffect(Vector3 pos, Quaternion rot)
        {
            // Spawn a splash where the bullet hit something
            if (CollisionEffect)
            {
                Instantiate(CollisionEffect, pos, rot);
            }
        }

        protected void StopWalkSound()
        {
            // Stop the playing sound, but let a jump sound finish.
            if (audio.isPlaying && audio.clip != JumpSound)
            {
                audio.Stop();
            }
        }
    }
}
