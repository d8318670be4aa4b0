/*
 * Main menu button handlers. On wake it looks up the scene loader and the sound controller and
 * starts the soundtrack. New Game loads MainScene and Quit exits the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private MainSoundController _soundController;

    private SceneLoaderController _loaderController;

    private void Awake()
    {
        _loaderController = FindObjectOfType<SceneLoaderController>();
        _soundController = FindObjectOfType<MainSoundController>();
        _soundController?.PlaySoundtrack();
    }

    public void NewGame()
    {
        _loaderController.MoveToScene("MainScene", "");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
