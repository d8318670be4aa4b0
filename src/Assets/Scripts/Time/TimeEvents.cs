/*
 * Nests a callback type for game-time changes in a static class, with the same signature as
 * Events.TimeChanged.
 */
namespace GTime
{
    public static class TimeEvents
    {
        public delegate void TimeChanged(GameTime newTime);
    }
}
