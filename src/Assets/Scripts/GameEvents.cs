/*
 * Declares callback signatures for a player finishing a move and for game-time changes.
 */
using GTime;
using UnityEngine;

namespace Events
{
    public delegate void PlayerEndMove(Vector3 newPosition);
    public delegate void TimeChanged(GameTime newTime);
}
