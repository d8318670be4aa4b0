/*
 * On activation, asks the SceneLoaderController to load the scene named newScene and place the
 * player at the object named exitPoint. An empty or whitespace scene name makes activation do
 * nothing.
 */
namespace Logic.Activators
{
    public class ChangeLevelActivator : ActivatorMbExecutor
    {
        public string newScene;

        public string exitPoint;

        private SceneLoaderController _loaderController;

        private void Awake()
        {
            _loaderController = FindObjectOfType<SceneLoaderController>();
        }

        public override void Activate()
        {
            if (!string.IsNullOrWhiteSpace(newScene))
            {
                _loaderController.MoveToScene(newScene, exitPoint);
            }
        }
    }
}
