/*
 * Fades the bg sprite's color with HOTween. Show kills any running tween on the sprite, activates
 * bg and fades it to black at the given alpha. Hide fades alpha to zero, then deactivates bg and
 * calls the callback. Killing first keeps an earlier fade from overriding the new one.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

//黑色半透明背景: bg is the dimming sprite (a tk2dSprite) the scene gives
public class BlackBGControl : MonoSingletonBase<BlackBGControl>
{
    public GameObject bg;

    public void ShowBlackBG(int depth, float fadeTime, float alpha, EventLayer layer)
    {
        tk2dSprite sprite = bg.GetComponent<tk2dSprite>();
        HOTween.Kill(sprite);
        bg.SetActive(true);
        HOTween.To(sprite, fadeTime, new TweenParms().Prop("color", new Color(0, 0, 0, alpha)));
    }

    public void HideBlackBG(float time = 0, Action callBack = null)
    {
        tk2dSprite sprite = bg.GetComponent<tk2dSprite>();
        HOTween.Kill(sprite);
        HOTween.To(sprite, time, new TweenParms().Prop("color", new Color(0, 0, 0, 0)).OnComplete(() =>
        {
            bg.SetActive(false);
            if (callBack != null) callBack();
        }));
    }
}
