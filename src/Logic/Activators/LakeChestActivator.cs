/*
 * A one-time pickup. Activation records the lake chest in GameState and hides the object, and on
 * load it hides itself if the chest was already collected.
 */
using UnityEngine;

namespace Logic.Activators.Lake
{
    public class LakeChestActivator : ActivatorMbExecutor
    {
        private void Awake()
        {
            if (GameState.lakeChestCollected)
            {
                gameObject.SetActive(false);
            }
        }

        public override void Activate()
        {
            GameState.CollectLakeChest();
            gameObject.SetActive(false);
        }
    }
}
