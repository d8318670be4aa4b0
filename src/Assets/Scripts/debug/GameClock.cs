/*
 * Shows the game time in a UI Text: it subscribes once to the controller's change event in Awake
 * and refreshes the text on each change.
 */
using GTime;
using UnityEngine;
using UnityEngine.UI;

namespace DebugUtils
{
    public class GameClock : MonoBehaviour
    {
        public Text clockText;
    
        private GameTimeController _timeController;

        private void Awake()
        {
            _timeController = FindObjectOfType<GameTimeController>();
            _timeController.OnTimeChanged += UpdateTimeInfo;
        }

        private void OnEnable()
        {
            // Read directly so the text is correct on each enable, even before a change event
            // fires.
            var gameTime = GameTimeController.GetCurrentGameTime;
            UpdateTimeInfo(gameTime);
        }

        private void UpdateTimeInfo(GameTime newTime)
        {
            clockText.text = newTime.ToString();
        }
    }
}
