/*
 * Runs the game clock on fixed-timestep updates: time accumulates each FixedUpdate, and every time
 * it passes tickTimer the shared static clock moves forward or backward by minutesPerTick and
 * listeners get OnTimeChanged. FastForwardTo switches to a faster mode of ten-minute steps every
 * 0.01 seconds until the clock comes within ten minutes of the target. At that point it snaps to
 * the target, and DisableFastForward restores one-minute steps. Once GameState.timeFreezed turns
 * true, the controller pauses and fast-forwards to minute 0. Pausing stops normal ticking but not
 * an active fast-forward.
 */
using System;
using Logic.Activators;
using UnityEngine;

namespace GTime
{

    public class GameTimeController : MonoBehaviour
    {
        /// <summary>
        /// A single static clock shared by every controller instance; readers outside the class go
        /// through GetCurrentGameTime.
        /// </summary>
        private static readonly GameTime CurrentGameTime = GameTime.MinTime();

        public static GameTime GetCurrentGameTime => GameTime.FromGameTime(CurrentGameTime);

        public int minutesPerTick = 1;

        public float tickTimer = 0.2f;

        public float currentTimeToNextTick;

        public bool isPaused;

        public bool runsInReverse;

        private GameTime _fastForwardTo;

        private MainSoundController _soundController;

        public event TimeEvents.TimeChanged OnTimeChanged;

        private void Awake()
        {
            isPaused = GameState.timeFreezed;
            _soundController = FindObjectOfType<MainSoundController>();
        }

        private void FixedUpdate()
        {
            // Reacts only on the first update where the global freeze is on and this controller is
            // not yet paused; isPaused is not set back to false here.
            switch (GameState.timeFreezed)
            {
                case true when isPaused == false:
                {
                    isPaused = GameState.timeFreezed;
                    _soundController?.StopSoundtrack();
                    
                    FastForwardTo(GameTime.FromTotalMinutes(0));

                    break;
                }
            }

            // A pending fast-forward keeps ticking even while paused, which lets the freeze
            // sequence reach minute 0.
            if (isPaused && _fastForwardTo == null)
            {
                return;
            }
            
            currentTimeToNextTick += Time.deltaTime;

            if (!(currentTimeToNextTick > tickTimer))
            {
                return;
            }
            
            // Carries the leftover time into the next interval instead of dropping it; with
            // tickTimer at 0 or below the remainder is cleared, so a tick fires on every update
            // with positive elapsed time.
            currentTimeToNextTick = tickTimer <= 0 ? 0 : currentTimeToNextTick - tickTimer;
            
            Tick();
        }

        private void Tick()
        {
            var timeChanged = runsInReverse ? CurrentGameTime.RemoveTime(minutesPerTick) : CurrentGameTime.AddTime(minutesPerTick);

            // The ten-minute tolerance matches the fast-forward step size. Example: from 540
            // minutes running in reverse toward 0, steps go 530, 520, and so on down to 10, which
            // is within tolerance and snaps to 0.
            if (_fastForwardTo != null && Math.Abs(CurrentGameTime.TotalMinutes - _fastForwardTo.TotalMinutes) <= 10)
            {
                CurrentGameTime.ChangeTime(_fastForwardTo);
                DisableFastForward();
            }
            
            // Listeners are notified only when the add or remove call reports a positive change.
            if (timeChanged <= 0)
            {
                return;
            }
            
            OnTimeChanged?.Invoke(CurrentGameTime);
        }

        public void SetGameTime(GameTime newGameTime)
        {
            CurrentGameTime.ChangeTime(newGameTime);
            OnTimeChanged?.Invoke(CurrentGameTime);
        }

        public void FastForwardTo(GameTime newGameTime)
        {
            _fastForwardTo = newGameTime;
            // Before noon the clock runs backward toward the target, and from noon on it runs
            // forward.
            runsInReverse = CurrentGameTime.LowerThan(new GameTime
            {
                hour = 12,
                minute = 0
            });
            
            minutesPerTick = 10;
            tickTimer = 0.01f;
            
            _soundController?.PlayTicToc();
        }

        public void DisableFastForward()
        {
            _fastForwardTo = null;
            minutesPerTick = 1;
            tickTimer = 1f;
            runsInReverse = false;

            _soundController?.StopTicToc();
        }
    }
    
}
