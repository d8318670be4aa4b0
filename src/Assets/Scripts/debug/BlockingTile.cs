/*
 * Draws an editor wire box at this object's position, sized by the assigned collider, which must
 * be set before gizmos draw.
 */
using UnityEngine;

namespace DebugUtils
{
    public class BlockingTile : MonoBehaviour
    {
        public BoxCollider2D obstacleCollider;

        private void OnDrawGizmos()
        {
            Gizmos.DrawWireCube(transform.position,  obstacleCollider.size);
        }
    }
}
