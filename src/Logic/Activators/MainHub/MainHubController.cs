/*
 * Each frame, shows the door and hides the clock once all four chests are collected, and does the
 * reverse before that.
 */
using UnityEngine;

namespace Logic.Activators.MainHub
{
    public class MainHubController : MonoBehaviour
    {
        public GameObject door;

        public GameObject clock;
        
        private void Update()
        {
            var isEndGame = GameState.IsEndGame();
            door.SetActive(isEndGame);
            clock.SetActive(!isEndGame);
        }
    }
}
