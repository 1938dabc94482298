/*
 * Moves the object back and forth through CfgTargetPositions with iTween, pausing at each one.
 * When each move completes, iTween calls TargetReached, which waits and then picks the next index,
 * reversing direction at either end. One Hashtable built in Start is reused, and only its position
 * entry changes per move.
 */
using System.Collections;

using UnityEngine;

namespace Level.LevelGeometry
{
    public class Elevator : MonoBehaviour
    {
        public iTween.EaseType CfgAnimationEaseType;
        public float CfgElevatorSpeed = 1f;

        public float CfgWaitTimeAtEachTargetPosition = 1f;

        public Vector3[] CfgTargetPositions;

        private int _currentTargetIndex;

        private bool _countingTargetIndexUp = true;

        private Hashtable _ht_iTweenMoveElevatorToTargetPosition;

        private void MoveToNextPosition()
        {
            _ht_iTweenMoveElevatorToTargetPosition["position"] = CfgTargetPositions[_currentTargetIndex];
            iTween.MoveTo(gameObject, _ht_iTweenMoveElevatorToTargetPosition);
        }

        private void Start()
        {
            _currentTargetIndex = 0;
            _ht_iTweenMoveElevatorToTargetPosition = new Hashtable();
            // With a speed rather than a time, longer legs between positions take longer.
            _ht_iTweenMoveElevatorToTargetPosition["speed"] = CfgElevatorSpeed;
            _ht_iTweenMoveElevatorToTargetPosition["easetype"] = CfgAnimationEaseType;
            _ht_iTweenMoveElevatorToTargetPosition["oncompletetarget"] = gameObject;
            // iTween calls TargetReached by name on the oncompletetarget object when a move
            // finishes.
            _ht_iTweenMoveElevatorToTargetPosition["oncomplete"] = "TargetReached";
            MoveToNextPosition();
        }

        private void TargetReached()
        {
            StartCoroutine(WaitAndMoveToNextTarget());
        }

        private IEnumerator WaitAndMoveToNextTarget()
        {
            yield return new WaitForSeconds(CfgWaitTimeAtEachTargetPosition);

            // Ping-pong order: with three positions the index runs 0, 1, 2, 1, 0, 1 and so on,
            // never repeating an end point.
            if (_countingTargetIndexUp)
            {
                if (_currentTargetIndex + 1 < CfgTargetPositions.Length)
                {
                    _currentTargetIndex++;
                }
                else
                {
                    _countingTargetIndexUp = false;
                    _currentTargetIndex--;
                }
            }
            else
            {
                if (_currentTargetIndex - 1 >= 0)
                {
                    _currentTargetIndex--;
                }
                else
                {
                    _countingTargetIndexUp = true;
                    _currentTargetIndex++;
                }
            }
            MoveToNextPosition();
        }
    }
}
