/*
 * Marks an object the player can activate with Space. PlayerController finds it when in range,
 * places its prompt at childMountPoint and calls OnActivate, which forwards to an
 * ActivatorMbExecutor on the same object if there is one.
 */
using Logic.Activators;
using UnityEngine;

namespace Logic
{
    public class ActivatorButton : MonoBehaviour
    {
        private ActivatorMbExecutor _mbExecutor;

        public Transform childMountPoint;

        /// <summary>
        /// When true, PlayerController skips its generic click sound on activation.
        /// </summary>
        public bool skipClick;

        private void Start()
        {
            _mbExecutor = GetComponent<ActivatorMbExecutor>();
            // Overrides any inspector value with the child named MountPoint. If there is no such
            // child, the field becomes null.
            childMountPoint = transform.Find("MountPoint");
        }

        public void OnActivate()
        {
            if (_mbExecutor == null)
            {
                return;
            }
            _mbExecutor.Activate();
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = new Color(255, 255, 255);
            
            Gizmos.DrawWireCube(transform.position, GetComponent<BoxCollider2D>().size);

            Gizmos.DrawIcon(transform.position, "d__Popup@2x");

            Gizmos.DrawWireSphere(childMountPoint.position, 0.1f);
        }
    }
}
