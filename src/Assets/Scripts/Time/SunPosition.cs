/*
 * Turns this object around its X axis to follow the clock. It subscribes to OnTimeChanged in Awake
 * and sets its pose again in OnEnable, so the sun is right before the next tick.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace GTime
{
    public class SunPosition : MonoBehaviour
    {
        public Light sunObject;
    
#region use

        private GameTimeController _timeController;
        private Vector3 _startPosition;
        private Transform _tf;
    

        private void Awake()
        {
            _timeController = FindObjectOfType<GameTimeController>();
            _timeController.OnTimeChanged +=  UpdateSunPositionOnTheSky;

            _tf = transform;
            _startPosition = _tf.position;
        }

        private void OnEnable()
        {
            var currentTime = GameTimeController.GetCurrentGameTime;
            UpdateSunPositionOnTheSky(currentTime);
        }

        private void UpdateSunPositionOnTheSky(GameTime newTime)
        {
            var minutesSinceMidnight = newTime.TotalMinutes;

            // Maps the day onto -180 to 180 degrees, so midnight gives -180, a quarter of
            // MinutesInDay gives -90 and noon gives 0.
            _tf.rotation = Quaternion.Euler((minutesSinceMidnight / (float) GameTime.MinutesInDay) * 360 - 180, 0 , 0);
        
            // Aims the light at where this object stood at Awake, not at its current position.
            sunObject.transform.LookAt(_startPosition);
        }
#endregion
    

    }
}
