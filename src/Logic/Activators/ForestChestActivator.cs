/*
 * A one-time pickup. Activation records the forest chest in GameState and hides the object, and on
 * load it hides itself if the chest was already collected.
 */
namespace Logic.Activators.Forest
{
    public class ForestChestActivator : ActivatorMbExecutor
    {
        private void Awake()
        {
            if (GameState.forestChestCollected)
            {
                gameObject.SetActive(false);
            }
        }

        public override void Activate()
        {
            GameState.CollectForestChest();
            gameObject.SetActive(false);
        }
    }
}
