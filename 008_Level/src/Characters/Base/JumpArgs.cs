/*
 * Tells a character's Jump whether the jump control began or ended.
 */
namespace Level.Characters.Base
{
    public class JumpArgs
    {
        public JumpArgs(JumpControlStatus status)
        {
            Status = status;
        }

        public JumpControlStatus Status { get; private set; }

        public enum JumpControlStatus
        {
            Begin,
            End,
        }
    }
}
