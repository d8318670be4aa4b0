/*
 * Activating the clock picks a random game time, shows it as text, and fast-forwards the
 * GameTimeController to that time.
 */
using GTime;
using UnityEngine;

namespace Logic.Activators.MainHub
{
    public class Clock : ActivatorMbExecutor
    {
        public override void Activate()
        {
            var gameTimeController = FindObjectOfType<GameTimeController>();
            var gameTime = GameTime.RandomTime();
            FindObjectOfType<TextDisplayController>().DisplayText($"You look at clock and it shows: {gameTime}");
            gameTimeController.FastForwardTo(gameTime);
        }
    }
}
