/*
 * Orders GameTime values by their TotalMinutes, and InRange tests inclusively against both ends of
 * a range. A range whose start lies after its end matches nothing, so ranges crossing midnight are
 * never matched.
 */
using System;

namespace GTime
{
    [Serializable]
    public static class GameTimeUtils
    {
        public static bool GreaterThan(this GameTime now, GameTime other)
        {
            return now.TotalMinutes > other.TotalMinutes;
        }
    
        public static bool GreaterOrEqualsThan(this GameTime now, GameTime other)
        {
            return now.TotalMinutes >= other.TotalMinutes;
        }
    
        public static bool LowerThan(this GameTime now, GameTime other)
        {
            return now.TotalMinutes < other.TotalMinutes;
        }
    
        public static bool LowerOrEqualsThan(this GameTime now, GameTime other)
        {
            return now.TotalMinutes <= other.TotalMinutes;
        }
    
        public static bool InRange(this GameTime now, GameTimeRange range)
        {
            return now.GreaterOrEqualsThan(range.start) && now.LowerOrEqualsThan(range.end);
        }
    }
}
