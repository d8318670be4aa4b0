/*
 * Runs the ActivatorMbExecutor on the same object when the player ends a step inside this object's
 * BoxCollider2D. In Start it subscribes to PlayerController.OnPlayerEndMove, then tests each
 * reported position with OverlapPoint.
 */
using Events;
using GTime;
using Logic.Activators.ChestArea;
using UnityEngine;

namespace Logic
{
    public class ActivatorFloor : MonoBehaviour
    {
        private ActivatorMbExecutor _mbExecutor;

        private BoxCollider2D _collider2D;

        public GameTimeRange activeBetween = new GameTimeRange();

        private void Start()
        {
            _mbExecutor = GetComponent<ActivatorMbExecutor>();
            FindObjectOfType<PlayerController>().OnPlayerEndMove += OnEnterAction;
            _collider2D = GetComponent<BoxCollider2D>();
        }

        private void OnEnterAction(Vector3 position)
        {
            // Only positions where a step ends are tested. A player standing still on the floor
            // does not trigger it again.
            if (_mbExecutor != null && _collider2D.OverlapPoint(position))
            {
                _mbExecutor.Activate();
            }
        }
        
        private void OnDrawGizmos()
        {
            Gizmos.DrawWireCube(transform.position, GetComponent<BoxCollider2D>().size);

            Gizmos.DrawIcon(transform.position, "d_Import@2x");
        }
    }
}
