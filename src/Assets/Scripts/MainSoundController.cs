/*
 * Holds one RandomSoundController for each game sound and offers play and stop methods for each.
 * Every method does nothing when its controller is not assigned. DontDestroyOnLoad keeps this
 * object, and any sound playing on it, alive across scene loads, so other scripts can find it with
 * FindObjectOfType in any scene.
 */
using System;
using UnityEngine;

public class MainSoundController : MonoBehaviour
{
    public RandomSoundController steps;
    
    public RandomSoundController click;
    
    public RandomSoundController ticToc;
    
    public RandomSoundController giggle;
    
    public RandomSoundController telephone;

    public RandomSoundController soundtrack;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The optional action goes to RandomSoundController.Play, which runs it once none of that
    /// controller's sources is still playing.
    /// </summary>
    public void PlayStepsSound(Action action = null)
    {
        steps?.Play(action);
    }
    
    public void PlayClickSound(Action action = null)
    {
        click?.Play(action);
    }
    
    public void PlayTicToc(Action action = null)
    {
        ticToc?.Play(action);
    }
    
    public void StopTicToc(Action action = null)
    {
        ticToc?.Stop();
    }
    
    public void PlayGiggle(Action action = null)
    {
        giggle?.Play(action);
    }
    
    public void PlayTelephone(Action action = null)
    {
        telephone?.Play(action);
    }

    public void PlaySoundtrack(Action action = null)
    {
        soundtrack?.Play(action);
    }

    public void StopSoundtrack(Action action = null)
    {
        soundtrack?.Stop();
    }
}
