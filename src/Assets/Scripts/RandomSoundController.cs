/*
 * Plays one currently idle child AudioSource, so overlapping plays use separate sources. It can
 * run a callback once none of its sources is playing: Play stores the callback, and Update polls
 * every frame until it can run it once and clear it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class RandomSoundController : MonoBehaviour
{
    public List<AudioSource> sounds;

    public float volume;
    
    private Action _callback;

    private void Awake()
    {
        // Replaces any list set in the inspector with all child AudioSources, then gives each the
        // shared volume.
        sounds = GetComponentsInChildren<AudioSource>().ToList();
        sounds.ForEach(sound => { sound.volume = volume; });
    }

    private void Update()
    {
        // Waits while any source is still playing, including ones started by later Play calls.
        if (_callback == null || sounds.Any(sound => sound.isPlaying))
        {
            return;
        }

        try
        {
            // Exceptions from the callback are swallowed. The finally block clears the callback
            // either way, so it never runs twice.
            _callback();
        }
        catch (Exception e)
        {
        }
        finally
        {
            _callback = null;
        }
    }

    public void Play(Action action = null)
    {
        // If every source is busy, nothing plays, but the callback is still stored. A new Play
        // replaces any callback still pending.
        var soundToPlay = sounds?.Find(sound => !sound.isPlaying);
        soundToPlay?.Play();
        this._callback = action;
    }

    public void Stop()
    {
        sounds.ForEach(sound => { sound.Stop(); });
    }
}
