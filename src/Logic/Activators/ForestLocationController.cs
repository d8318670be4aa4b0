/*
 * Runs the forest puzzle. On load it picks a random combination of five exits, each 0 to 3. During
 * night hours it lights the light whose index is the next correct exit. Each correct exit sends
 * the player back to the origin and advances the puzzle, and the fifth correct exit loads
 * ForestFinished. A wrong exit, or any exit taken outside night hours, loads MainScene at
 * ExitFromForest.
 */
using System.Collections.Generic;
using System.Linq;
using GTime;
using UnityEngine;

namespace Logic.Activators.Forest
{
    public class ForestLocationController : MonoBehaviour {
        /// <summary>
        /// Indexed by exit number, so it needs at least four entries to cover combination values 0
        /// to 3.
        /// </summary>
        public List<Light> lights;

        private const int CombinationLength = 5;

        /// <summary>
        /// Position in _combination of the exit expected next.
        /// </summary>
        private int _currentIndex = 0;

        private List<int> _combination;

        private PlayerController _playerController;

        private GameTimeController _timeController;
        
        private SceneLoaderController _loaderController;
        
        public void Awake()
        {
            _playerController = FindObjectOfType<PlayerController>();
            _timeController = FindObjectOfType<GameTimeController>();
            _loaderController = FindObjectOfType<SceneLoaderController>();
            // Recomputes the lights whenever game time changes, so they follow the night ranges as
            // time passes.
            _timeController.OnTimeChanged += ChangeLights;
            _currentIndex = 0;
            // Random.Range with int arguments excludes the upper bound, so each entry is 0, 1, 2
            // or 3, for example 2,0,3,3,1.
            _combination = Enumerable.Range(0, CombinationLength).Select(index => Random.Range(0, 4)).ToList();
            Debug.Log(string.Join(",", _combination));
            // Sets the lights for the time at load, without waiting for a time change.
            ChangeLights(GameTimeController.GetCurrentGameTime);
        }
        
        public void ActivateExit(int exitNumber)
        {
            if (IsTimeInRange())
            {
                // The last-index test comes first. With combination 2,0,3,3,1 and index 4, exit 1
                // finishes the puzzle instead of advancing.
                if (exitNumber == _combination[_currentIndex] && _currentIndex == CombinationLength - 1)
                {
                    FinishPuzzle();
                } else if (exitNumber == _combination[_currentIndex])
                {
                    // Returning the player to the origin starts the next round. The light update
                    // then shows the next exit.
                    _playerController.transform.position = Vector3.zero;
                    _currentIndex++;
                    ChangeLights(GameTimeController.GetCurrentGameTime);
                }
                else
                {
                    ResetPuzzle();
                }
            }
            else
            {
                ResetPuzzle();
            }
        }

        private void ChangeLights(GameTime newtime)
        {   
            var inRange = IsTimeInRange();
            lights.ForEach(light => { light.gameObject.SetActive(false); });
            // After every light is switched off, at most one is switched on: the one for the
            // expected exit, and only at night.
            if (inRange && _currentIndex < CombinationLength)
            {
                lights[_combination[_currentIndex]].gameObject.SetActive(true);
            }
        }

        private bool IsTimeInRange()
        {
            // Night is split into two ranges, 0:00 to 5:00 and 18:00 to 24:00, because it wraps
            // past midnight.
            var firstTimeRange = new GameTimeRange()
            {
                start = GameTime.From(0, 0),
                end = GameTime.From(5, 0)
            };
            var secondTimeRange = new GameTimeRange()
            {
                start = GameTime.From(18, 0),
                end = GameTime.From(24, 0)
            };
            return GameTimeUtils.InRange(GameTimeController.GetCurrentGameTime, firstTimeRange) ||
                   GameTimeUtils.InRange(GameTimeController.GetCurrentGameTime, secondTimeRange);
        }

        private void FinishPuzzle()
        {
            _loaderController.MoveToScene("ForestFinished", "ExitFromForest");
        }
        
        /// <summary>
        /// Any mistake sends the player back to MainScene at ExitFromForest.
        /// </summary>
        private void ResetPuzzle()
        {
            _currentIndex = 0;
            _loaderController.MoveToScene("MainScene", "ExitFromForest");
        }
    }
}
