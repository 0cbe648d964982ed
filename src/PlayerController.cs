/*
 * Runs the player's timed effects: magnet, must-kill, multiple coin, flight and protect shield.
 * Each effect has its own coroutine slot. A start switches the effect on, waits and switches it
 * off. Starting the effect again restarts the wait.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;
    public bool isCanTouch = true;
    public bool IsMustKillong, IsMagnet, IsMultipleCoin;
    private bool isProtectShield;
    // 每种效果一个计时, 再次使用时重新计时
    private Coroutine[] timers = new Coroutine[5];

    void Awake()
    {
        Instance = this;
    }

    public void StartMagnetCheck(float time) { StartTimer(0, time, v => IsMagnet = v); }

    // 必杀距离按奔跑秒数计
    public void StartMustKillSkill(float distance) { StartTimer(1, distance, v => IsMustKillong = v); }

    public void StartMultipleCoin(float time) { StartTimer(2, time, v => IsMultipleCoin = v); }

    /// <summary>
    /// Ending a flight sets the state to Run, even if another state was set meanwhile.
    /// </summary>
    public void StartFly(float time) { StartTimer(3, time, v => GameData.Instance.CurPlayerState = v ? PlayerState.Fly : PlayerState.Run); }

    public void ShowProtectShield(float seconds)
    {
        StartTimer(4, seconds, v =>
        {
            isProtectShield = v;
            // The shield particle on PlayerUI is played or stopped together with the flag.
            if (v) PlayerUI.Instance.ProtectShieldParticle.Play();
            else PlayerUI.Instance.ProtectShieldParticle.Stop();
        });
    }

    public bool CheckProtectShield()
    {
        return isProtectShield;
    }

    public void clickUseProtectShield()
    {
        // 先升起护盾, 数量变化事件就不会再升一次
        ShowProtectShield(GameData.ProtectShieldTime * GameData.Instance.ProtectShieldTimeAddPercent);
        PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.ProtectShield, 1);
    }

    private void StartTimer(int index, float time, Action<bool> set)
    {
        // Stopping the old coroutine skips its set(false), so a 10 s magnet restarted at 7 s ends
        // at 17 s.
        if (timers[index] != null) StopCoroutine(timers[index]);
        timers[index] = StartCoroutine(Timer(time, set));
    }

    private IEnumerator Timer(float time, Action<bool> set)
    {
        set(true);
        yield return new WaitForSeconds(time);
        set(false);
    }
}
