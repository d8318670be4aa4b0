/*
 * Base for the actions that ActivatorButton and ActivatorFloor run on their object by calling
 * Activate.
 */
using UnityEngine;

namespace Logic
{
    public abstract class ActivatorMbExecutor : MonoBehaviour
    {
        public abstract void Activate();
    }
}
