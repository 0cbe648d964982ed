/*
 * Only FireWorkLoop ends in Loop, so it is the one name playingLoops can gain. The Contains check
 * keeps it from being listed twice, and StopSound removes it.
 */
using System.Collections.Generic;
using UnityEngine;

//没有声音设备: logs, keeps which loops play and whether music is paused
public class AudioManger : SingletonBase<AudioManger>
{
    public enum SoundName { ButtonClick, CashMachine, CloseBtClick, FireWorkLoop }

    public List<SoundName> playingLoops = new List<SoundName>();
    public bool isMusicPaused;

    public void PlaySound(SoundName name)
    {
        Debug.Log("PlaySound " + name);
        if (name.ToString().EndsWith("Loop") && !playingLoops.Contains(name))
        {
            playingLoops.Add(name);
        }
    }

    public void StopSound(SoundName name)
    {
        Debug.Log("StopSound " + name);
        playingLoops.Remove(name);
    }

    public void UnPauseMusic()
    {
        Debug.Log("UnPauseMusic");
        isMusicPaused = false;
    }
}
