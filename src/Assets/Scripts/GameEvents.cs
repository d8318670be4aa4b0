using GTime;
using UnityEngine;

public static class Events
{
    public delegate void PlayerEndMove(Vector3 newPosition);
    public delegate void TimeChanged(GameTime newTime);
}
