/*
 * Holds shared run state: pause, death, end and start flags, the player's movement state, the
 * level's mission and the prop durations. IsWuJingMode is true for any saved mode other than
 * "XunBao". HideSpecialEventSkillPannel hides the skill panel after a delay.
 */
using System.Collections;
using UnityEngine;

public class GameData : MonoSingletonBase<GameData>
{
    public const float MagnetUseTime = 10f, MustKillDistance = 5f, MultipleCoinUseTime = 10f, AircraftTime = 8f, ProtectShieldTime = 5f;
    public bool IsPause, IsDead, IsGameEnd, isStartRun;
    public int UsePropsCounts;
    public PlayerState curPlayerState;
    public ItemType speicalEventType;
    public MissionCheckManager.CheckType curMissionType; // 本关任务, 场景设置
    /// <summary>
    /// Multiplies ProtectShieldTime in PlayerController.clickUseProtectShield, so 1.2 gives a
    /// 6-second shield from the base 5.
    /// </summary>
    public float ProtectShieldTimeAddPercent = 1;

    public bool IsWuJingMode { get { return PlayerData.Instance.GetGameMode() != "XunBao"; } }

    public PlayerState CurPlayerState { get { return curPlayerState; } set { curPlayerState = value; } }

    public IEnumerator HideSpecialEventSkillPannel(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        PlayerUI.Instance.HideSpecialEventSkill();
    }
}
