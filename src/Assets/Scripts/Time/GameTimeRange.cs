/*
 * Serializable game-time window, editable in the Inspector, that defaults to spanning
 * GameTime.MinTime() through GameTime.MaxTime().
 */
using System;
using UnityEngine;

namespace GTime
{
    [Serializable]
    public class GameTimeRange
    {
        [SerializeField] public GameTime start = GameTime.MinTime();
    
        [SerializeField] public GameTime end = GameTime.MaxTime();
    }
}
