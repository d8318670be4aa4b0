/*
 * Moves the player one whole unit per step on a grid from WASD input, with at least 0.3 seconds
 * between steps. A step is refused if its target point lies inside the obstacle collider of a
 * nearby BlockingTile. After each step it raises OnPlayerEndMove with the new position, which
 * ActivatorFloor listens to, and plays a step sound. Each frame it also looks for an
 * ActivatorButton within two units, shows the activateButton prompt at that button's mount point,
 * and calls the button's OnActivate when Space is pressed.
 */
using System.Linq;
using Events;
using Logic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Raised with the player's new world position after every completed step. Subscribers test
    /// this position against their own colliders.
    /// </summary>
    public PlayerEndMove OnPlayerEndMove;

    public Transform activateButton;

    /// <summary>
    /// Seconds since the last step. It is compared against tickTimer.
    /// </summary>
    private float currentTimeToNextMove;
    /// <summary>
    /// Minimum gap between steps. At 0.3 s, a held key gives at most about 3.3 steps per second.
    /// </summary>
    private float tickTimer = 0.3f;
    
    private MainSoundController _soundController;

    private void Awake()
    {
        _soundController = FindObjectOfType<MainSoundController>();
    }

    private void Update()
    {
        // Runs every frame, before the movement cooldown can return early below.
        UpdateActivator();

        
        var moveDirection = MoveDirection();
        // The timer keeps counting while no key is held, so the first press after a pause moves at
        // once.
        currentTimeToNextMove += Time.deltaTime;
        if (moveDirection == Vector3.zero || currentTimeToNextMove < tickTimer)
        {
            return;
        }
        // Resetting to zero drops the overshoot instead of carrying it over. With 0.25 s frames
        // the timer reaches 0.5 before a step, so steps fall every 0.5 s, not every 0.3 s.
        currentTimeToNextMove = 0f;
        transform.position += moveDirection;
        OnPlayerEndMove?.Invoke(transform.position);
        _soundController?.PlayStepsSound();
    }

    private void UpdateActivator()
    {
        // Takes the first collider within radius 2 that carries an ActivatorButton, in the order
        // OverlapCircleAll returns them, so only one button is handled when several are in range.
        var activatorButton = Physics2D.OverlapCircleAll(transform.position, 2f).ToList()
            .Select(hitCollider => hitCollider.gameObject.GetComponent<ActivatorButton>())
            .FirstOrDefault(activatorMb => activatorMb != null);
        if (activatorButton != null)
        {
            var position = activatorButton.childMountPoint.position;
            // The prompt takes the mount point's x and y and is placed at z 0.
            activateButton.transform.position = new Vector3(position.x, position.y, 0);
            activateButton.gameObject.SetActive(true);
            // GetKeyDown is true only on the frame the key goes down, so holding Space activates
            // the button once.
            if (!Input.GetKeyDown(KeyCode.Space))
            {
                return;
            }

            activatorButton.OnActivate();
            // skipClick lets a button suppress the generic click sound.
            if (!activatorButton.skipClick)
            {
                _soundController?.PlayClickSound();
            }
        }
        else
        {
            activateButton.gameObject.SetActive(false);
        }
    }

    private Vector3 MoveDirection()
    {
        // Gathers BlockingTile components from colliders within three units. Only these tiles are
        // tested when checking a step.
        var blockingTiles = Physics2D.OverlapCircleAll(transform.position, 3f).ToList()
            .Select(hitCollider => hitCollider.gameObject.GetComponent<DebugUtils.BlockingTile>())
            .Where(tile => tile != null)
            .ToList();
        
        var currentPos = transform.position;
        // Keys are checked in the order A, D, W, S, and the first held key decides. Diagonal steps
        // cannot happen: holding A and W together moves left.
        if (Input.GetKey(KeyCode.A))
        {
            // The step is refused when the point one unit to the left lies inside any gathered
            // tile's obstacle collider. The zero vector returned then counts as no move, and the
            // step timer is not reset.
            if (!blockingTiles.Any(tile => tile.obstacleCollider.OverlapPoint(currentPos + Vector3.left)))
            {
                return Vector3.left;
            }
            else
            {
                return Vector3.zero;
            }
        }else if (Input.GetKey(KeyCode.D))        {
            if (!blockingTiles.Any(tile => tile.obstacleCollider.OverlapPoint(currentPos + Vector3.right)))
            {
                return Vector3.right;
            }
            else
            {
                return Vector3.zero;
            }
        }else if (Input.GetKey(KeyCode.W)) {
            if (!blockingTiles.Any(tile => tile.obstacleCollider.OverlapPoint(currentPos + Vector3.up)))
            {
                return Vector3.up;
            }
            else
            {
                return Vector3.zero;
            }
        }else if (Input.GetKey(KeyCode.S))
        {
            if (!blockingTiles.Any(tile => tile.obstacleCollider.OverlapPoint(currentPos + Vector3.down)))
            {
                return Vector3.down;
            }
            else
            {
                return Vector3.zero;
            }
        }

        return Vector3.zero;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the same two-unit radius that UpdateActivator uses to find buttons.
        Gizmos.DrawWireSphere(transform.position, 2f);
    }
}
