/*
 * A one-time pickup. Activation records the crossroads chest in GameState and hides the object,
 * and on load the object hides itself if the chest is already recorded.
 */
using GTime;
using UnityEngine;

namespace Logic.Activators.Crossroads
{
    public class CrossroadsChestActivator : ActivatorMbExecutor
    {
        private void Awake()
        {
            if (GameState.crossroadsChestCollected)
            {
                gameObject.SetActive(false);
            }
        }

        public override void Activate()
        {
            GameState.CollectCrossroadChest();
            gameObject.SetActive(false);
        }
    }
}
