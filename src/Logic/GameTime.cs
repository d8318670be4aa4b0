/*
 * Holds a time of day as hour and minute and converts it to and from minutes since midnight.
 * AddTime and RemoveTime shift the instance in place, wrap at 24:00 and return TimeChanged or
 * TimeNotChanged.
 */
using System;
using UnityEngine;

namespace GTime
{
    [Serializable]
    public class GameTime
    {
        public const int MinutesInHour = 60;

        public const int HoursPerDay = 24;

        public const int MinutesInDay = MinutesInHour * HoursPerDay;

        public const int TimeNotChanged = 0;

        public const int TimeChanged = 1;

        public int hour;

        public int minute;

        public int TotalMinutes => ToTotalMinutes(this);

        public override string ToString()
        {
            // Both parts are zero-padded to two digits, so 9 hours 5 minutes prints as 09:05.
            return string.Format("{0:D2}:{1:D2}", hour, minute);
        }

        public static int ToTotalMinutes(GameTime time)
        {
            return time.hour * MinutesInHour + time.minute;
        }

        public static GameTime From(int hours, int minutes)
        {
            return new GameTime
            {
                hour = hours,
                minute = minutes
            };
        }

        /// <summary>
        /// Splits a minute count into hours and a remainder, so 605 gives 10:05. No wrap is
        /// applied, so 1500 gives hour 25.
        /// </summary>
        public static GameTime FromTotalMinutes(int totalMinutes)
        {
            var hours = totalMinutes / MinutesInHour;
            var minutes = totalMinutes - hours * MinutesInHour;
            return new GameTime
            {
                hour = hours,
                minute = minutes
            };
        }

        public static GameTime RandomTime()
        {
            return FromTotalMinutes(UnityEngine.Random.Range(0, MinutesInDay));
        }

        public static GameTime FromGameTime(GameTime gameTime)
        {
            return new GameTime
            {
                hour = gameTime.hour,
                minute = gameTime.minute
            };
        }

        public static GameTime MinTime()
        {
            return FromTotalMinutes(0);
        }

        public static GameTime MaxTime()
        {
            // 1439 minutes, which is 23:59.
            return FromTotalMinutes(MinutesInDay - 1);
        }

        public void ChangeTime(GameTime newTime)
        {
            hour = newTime.hour;
            minute = newTime.minute;
        }

        public int AddTime(int minutes)
        {
            // Whole days are dropped first, so adding 1445 minutes is the same as adding 5. A
            // multiple of a day or a negative count leaves the time unchanged.
            var change = minutes % MinutesInDay;
            if (change <= 0)
            {
                return TimeNotChanged;
            }

            var addedTimeStamp = (TotalMinutes + change) % MinutesInDay;
            ChangeTime(FromTotalMinutes(addedTimeStamp));
            return TimeChanged;
        }

        public int RemoveTime(int minutes)
        {
            var change = (minutes % MinutesInDay);
            if (change <= 0)
            {
                return TimeNotChanged;
            }

            var removedTimeStamp = TotalMinutes - change;
            // A negative result wraps into the previous day: 00:10 minus 30 gives -20, which
            // becomes 1420, that is 23:40.
            removedTimeStamp = removedTimeStamp < 0 ? MinutesInDay + removedTimeStamp : removedTimeStamp;
            ChangeTime(FromTotalMinutes(removedTimeStamp));
            return TimeChanged;
        }
    }
}
