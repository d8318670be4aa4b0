/*
 * Shows a message in a UI text for five seconds after DisplayText is called, hiding it from Update
 * when the timer runs out, and each frame shows the L, O, S and T letter images only while the
 * matching chest flag in GameState is set.
 */
using Logic;
using Logic.Activators;
using UnityEngine;
using UnityEngine.UI;

public class TextDisplayController : MonoBehaviour
{
    public Text text;

    public Image LetterL;
    public Image LetterO;
    public Image LetterS;
    public Image LetterT;

    private bool displaysText = false;
    
    private float currentDisplayTime;
    private readonly float displayDuration = 5f;

    private void Update()
    {
        UpdateLetters();
        if (!displaysText)
        {
            return;
        }
        
        currentDisplayTime += Time.deltaTime;
        if (currentDisplayTime < displayDuration)
        {
            return;
        }

        currentDisplayTime = 0f;
        displaysText = false;
        text.gameObject.SetActive(false);
    }

    private void UpdateLetters()
    {
        LetterL.gameObject.SetActive(GameState.crossroadsChestCollected);
        LetterO.gameObject.SetActive(GameState.forestChestCollected);
        LetterS.gameObject.SetActive(GameState.gigglingChestCollected);
        LetterT.gameObject.SetActive(GameState.lakeChestCollected);
    }

    public void DisplayText(string textToDisplay)
    {
        displaysText = true;
        // Resetting the timer makes a new message restart the full five seconds, even if another
        // message is still showing.
        currentDisplayTime = 0f;
        text.text = textToDisplay;
        text.gameObject.SetActive(true);
    }
}
