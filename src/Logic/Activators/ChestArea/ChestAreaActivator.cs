/*
 * Forwards its activation to the scene's ChestLocationController and identifies itself by its
 * GameObject name, which the controller matches against fixed names. Once the giggling chest is
 * collected, it deactivates its own object, which also stops its Update.
 */
using UnityEngine;

namespace Logic.Activators.ChestArea
{
    public class ChestAreaActivator : ActivatorMbExecutor
    {
        private ChestLocationController _controller;
        
        private void Awake()
        {
            _controller = FindObjectOfType<ChestLocationController>();
        }

        private void Update()
        {
            if (GameState.gigglingChestCollected)
            {
                gameObject.SetActive(false);
            }
        }

        public override void Activate()
        {
            if (_controller != null)
            {
                _controller.Activate(this.name);
            }
        }
    }
}
