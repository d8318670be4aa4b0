/*
 * Makes the camera follow the player on each physics step. It slides toward the player's x and y
 * at no more than five units per second and keeps its own z.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private PlayerController _player;

    private void Start()
    {
        _player = FindObjectOfType<PlayerController>();
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
        var playerPosition = _player.transform.position;
        // The camera keeps its own z, so its depth offset from the scene plane stays fixed and the
        // player's z is ignored.
        var destination = new Vector3(playerPosition.x, playerPosition.y, transform.position.z);
        var unitPerSecond = 5f;
        // Inside FixedUpdate, Unity returns the fixed timestep from Time.deltaTime, so with 0.02 s
        // steps the camera moves at most 0.1 units per step.
        var maxUnitsForFrame = unitPerSecond * Time.deltaTime;

        transform.position = Vector3.MoveTowards(transform.position, destination, maxUnitsForFrame);
    }
}
