/*
 * Marks this object's position in the Scene view with a built-in editor icon.
 */
using UnityEngine;

namespace DebugUtils
{
    public class ExitLocationGizmo : MonoBehaviour
    {

        private void OnDrawGizmos()
        {
            Gizmos.DrawIcon(transform.position, "d_winbtn_win_close@2x");
        }
    }
}
