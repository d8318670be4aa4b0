/*
 * Runs the chest puzzle as a state machine stored in GameState.chestAreaState. Activations arrive
 * by object name. Opening the chest while it is empty moves the state from 0 to 1. The first plate
 * moves it from 1 to 2 and hides the chest. The second plate moves it from 2 to 3 and moves the
 * chest to chestEndLocation. Opening the chest then collects the giggling chest and sets the state
 * to 4. Activations in any other state do nothing.
 */
using UnityEngine;

namespace Logic.Activators.ChestArea
{
    public class ChestLocationController : MonoBehaviour
    {
        [SerializeField]
        public GameObject chest;

        [SerializeField]
        public Transform chestEndLocation;

        private MainSoundController _soundController;

        private TextDisplayController _displayController;

        private void Awake()
        {
            _soundController = FindObjectOfType<MainSoundController>();
            _displayController = FindObjectOfType<TextDisplayController>();
            // A state above 3 means the puzzle is solved, so the chest stays hidden. Any lower
            // state is reset to 0 on each load, so partial progress is lost when the area is left.
            if (GameState.chestAreaState > 3)
            {
                chest.gameObject.SetActive(false);
            }
            else
            {
                GameState.chestAreaState = 0;
            }
        }

        public void Activate(string whatWasActivated)
        {
            // Names not listed are ignored, so activator objects must be named exactly as in these
            // cases.
            switch (whatWasActivated)
            {
                case "ChestActivator":
                    ActivatedChest();
                    break;
                case "FirstPressurePlate":
                    ActivatedFirstPressurePlate();
                    break;
                case "SecondPressurePlate":
                    ActivatedSecondPressurePlate();
                    break;
            }
        }

        private void ActivatedChest()
        {
            switch (GameState.chestAreaState)
            {
                // Opening again in state 1 repeats the text without changing state. States 2 and 4
                // fall through with no effect.
                case 0:
                case 1:
                    _displayController?.DisplayText("Chest is empty...");
                    ChangeState(1);
                    break;
                
                case 3:
                    _displayController?.DisplayText("There is a letter inside a chest!");
                    // Sets gigglingChestCollected, after which ChestAreaActivator objects
                    // deactivate themselves.
                    GameState.CollectGigglingChest();
                    ChangeState(4);
                    break;
            }
        }

        private void ActivatedFirstPressurePlate()
        {
            switch (GameState.chestAreaState)
            {
                case 1:
                    _displayController?.DisplayText("You hear evil giggle...");
                    chest.gameObject.SetActive(false);
                    _soundController?.PlayGiggle();
                    ChangeState(2);
                    break;
            }
        }
        
        private void ActivatedSecondPressurePlate()
        {
            switch (GameState.chestAreaState)
            {
                case 2:
                    _displayController?.DisplayText("You hear more evil giggle...");
                    // The chest is moved before it is reactivated, so it appears only at its end
                    // location.
                    chest.transform.position = chestEndLocation.position;
                    chest.gameObject.SetActive(true);
                    _soundController?.PlayGiggle();
                    ChangeState(3);
                    break;
            }
        }

        /// <summary>
        /// Every state change goes through here, so each new state is logged.
        /// </summary>
        private void ChangeState(int newValue)
        {
            GameState.chestAreaState = newValue;
            Debug.Log("Advanced to: " + newValue);
        }
    }
}
