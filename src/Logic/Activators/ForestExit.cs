/*
 * Activation reports this exit's exitNumber to the scene's ForestLocationController, which checks
 * it against its combination. Nothing happens if no controller was found.
 */
using UnityEngine;

namespace Logic.Activators.Forest
{
    public class ForestExit : ActivatorMbExecutor
    {
        public int exitNumber;
        
        private ForestLocationController _controller;

        private void Awake()
        {
            _controller = FindObjectOfType<ForestLocationController>();
        }

        public override void Activate()
        {
            if (_controller != null)
            {
                _controller.ActivateExit(exitNumber);
            }
        }
    }
}
