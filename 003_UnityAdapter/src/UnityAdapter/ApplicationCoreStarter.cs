using Level.Characters.Base;
using Level.Items;
using UnityAdapter.Args;
using UnityEngine;

namespace UnityAdapter
{
    /// <summary>
    /// Sits beside the ApplicationCoreConfig on the level's scene object: builds the application
    /// core, spawns the player character with the camera following it, and hands the player's input
    /// to the Facade every frame.
    /// </summary>
    [RequireComponent(typeof(ApplicationCoreConfig))]
    public class ApplicationCoreStarter : MonoBehaviour
    {
        public KeyCode CfgNextWeaponKey = KeyCode.E;
        public KeyCode CfgPreviousWeaponKey = KeyCode.Q;

        private void Awake()
        {
            // A later level keeps the core that the first one built.
            if (Facade.Facade.Instance == null)
                Facade.Facade.BuildApplicationCore(GetComponent<ApplicationCoreConfig>());

            Facade.Facade.Instance.SpawnNewPlayerCharacter();
            Facade.Facade.Instance.CameraFollowTarget(Facade.Facade.Instance.PlayerCharacterInstance.transform);
        }

        private void Update()
        {
            Facade.Facade core = Facade.Facade.Instance;

            float horizontal = Input.GetAxis("Horizontal");
            if (horizontal < 0)
                core.StartMoveLeft();
            else if (horizontal > 0)
                core.StartMoveRight();
            else
                core.StopMoving();

            if (Input.GetButtonDown("Jump"))
                core.Jump(new JumpArgs(JumpArgs.JumpControlStatus.Begin));
            if (Input.GetButtonUp("Jump"))
                core.Jump(new JumpArgs(JumpArgs.JumpControlStatus.End));

            if (Input.GetButtonDown("Fire1"))
                core.UseCurrentWeapon(new WeaponUsageArgs(WeaponUsageArgs.FireingState.BeginFire));
            if (Input.GetButtonUp("Fire1"))
                core.UseCurrentWeapon(new WeaponUsageArgs(WeaponUsageArgs.FireingState.EndFire));

            if (Input.GetKeyDown(CfgNextWeaponKey))
                core.SelectNextWeapon();
            if (Input.GetKeyDown(CfgPreviousWeaponKey))
                core.SelectPreviousWeapon();
        }
    }
}
