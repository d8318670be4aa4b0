/*
 * Activation rings the telephone. Once the ring has finished, it resets GameState and returns to
 * the main menu.
 */
namespace Logic.Activators.Cottage
{
    public class CottageTelephoneActivator : ActivatorMbExecutor
    {
        private MainSoundController _soundController;

        private SceneLoaderController _loaderController;

        private void Awake()
        {
            _loaderController = FindObjectOfType<SceneLoaderController>();
            _soundController = FindObjectOfType<MainSoundController>();
        }

        public override void Activate()
        {
            _soundController?.PlayTelephone(() =>
            {
                GameState.ResetState();
                _loaderController.MoveToScene("MainMenu", null);
            });
            // The object is deactivated at once so it cannot be activated again. The callback
            // still runs, because it is polled by the sound controller's own object.
            gameObject.SetActive(false);
        }
    }
}
