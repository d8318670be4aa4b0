/*
 * Loads scenes and places the player at a named object in the new scene. MoveToScene stores the
 * object's name in a static field, which survives the load. The SceneLoaderController in the new
 * scene reads that name in Start, moves the player and camera there, and clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoaderController : MonoBehaviour
{
    public static string teleportDestination;

    private PlayerController _player;
    private CameraController _camera;

    private void Start()
    {
        _player = FindObjectOfType<PlayerController>();
        _camera = FindObjectOfType<CameraController>();
        TeleportTo(teleportDestination);
        teleportDestination = null;
    }

    public void TeleportTo(string destination)
    {
        // If no object with this name is found, the player and camera stay where the scene placed
        // them.
        var go = GameObject.Find(destination);
        if (!go)
        {
            return;
        }

        var destinationPosition = go.transform.position;
        destinationPosition.z = 0;
        _player.transform.position = destinationPosition;
        // The camera takes the same x and y but sits at z -100, apart from the z 0 plane where the
        // player is placed.
        destinationPosition.z = -100;
        _camera.transform.position = destinationPosition;
    }

    public void MoveToScene(string scene, string destination)
    {
        teleportDestination = destination;
        SceneManager.LoadSceneAsync(scene);
    }
}
