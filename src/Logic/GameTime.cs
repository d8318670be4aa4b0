using System;
using UnityEngine;

namespace GTime
{
    [Serializable]
    public class GameTime
    {
        public const int MinutesInHour = 60;

        public const int HoursPerDay = 24;

        public const int TicksInTime = MinutesInHour * HoursPerDay;

        public const int TimeNotChanged = 0;

        public const int TimeChanged = 1;

        public int hour;

        public int minute;

        public int Millis => ToMillisTimestamp(this);

        public override string ToString()
        {
            return string.Format("{0:D2}:{1:D2}", hour, minute);
        }

        public static int ToMillisTimestamp(GameTime time)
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

        public static GameTime FromMillis(int millis)
        {
            var hours = millis / MinutesInHour;
            var minutes = millis - hours * MinutesInHour;
            return new GameTime
            {
                hour = hours,
                minute = minutes
            };
        }

        public static GameTime RandomTime()
        {
            return FromMillis(UnityEngine.Random.Range(0, TicksInTime));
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
            return FromMillis(0);
        }

        public static GameTime MaxTime()
        {
            return FromMillis(TicksInTime - 1);
        }

        public void ChangeTime(GameTime newTime)
        {
            hour = newTime.hour;
            minute = newTime.minute;
        }

        public int AddTime(int minutes)
        {
            var change = minutes % TicksInTime;
            if (change <= 0)
            {
                return TimeNotChanged;
            }

            var addedTimeStamp = (Millis + change) % TicksInTime;
            ChangeTime(FromMillis(addedTimeStamp));
            return TimeChanged;
        }

        public int RemoveTime(int minutes)
        {
            var change = (minutes % TicksInTime);
            if (change <= 0)
            {
                return TimeNotChanged;
            }

            var removedTimeStamp = Millis - change;
            removedTimeStamp = removedTimeStamp < 0 ? TicksInTime + removedTimeStamp : removedTimeStamp;
            ChangeTime(FromMillis(removedTimeStamp));
            return TimeChanged;
        }
    }
}
