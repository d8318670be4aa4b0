/*
 * Debug actions for UI buttons: one jumps the clock to a random minute of the day through
 * fast-forward, and the other ends the game through GameState.
 */
using GTime;
using UnityEngine;
using Logic.Activators;
using Random = UnityEngine.Random;

namespace DebugUtils
{
    public class DebugButtons : MonoBehaviour
    {
    
        private GameTimeController _timeController;


        private void Awake()
        {
            _timeController = FindObjectOfType<GameTimeController>();
        }


        public void FastForwardClick()
        {
            // The integer overload of Random.Range excludes the upper bound, so the target is
            // always before the end of the day.
            var minutesTo = Random.Range(0, GameTime.MinutesInDay);
            _timeController.FastForwardTo(GameTime.FromTotalMinutes(minutesTo));
        }

        public void GiveAll()
        {
            GameState.SetEndGame();

        }
    }
}
