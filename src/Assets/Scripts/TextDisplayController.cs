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
    
    private float currentTimeToNextMove;
    private readonly float tickTimer = 5f;

    private void Update()
    {
        UpdateLetters();
        if (!displaysText)
        {
            return;
        }
        
        currentTimeToNextMove += Time.deltaTime;
        if (currentTimeToNextMove < tickTimer)
        {
            return;
        }

        currentTimeToNextMove = 0f;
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
        currentTimeToNextMove = 0f;
        text.text = textToDisplay;
        text.gameObject.SetActive(true);
    }
}
