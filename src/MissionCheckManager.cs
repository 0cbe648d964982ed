public class MissionCheckManager
{
    /// <summary>
    /// GameData.curMissionType holds one of these; ShowMission prints its name.
    /// </summary>
    public enum CheckType { KillLitttlObstacle, KillDinosaur, CollectCoin, CollectShuiJing, CollectQianDai, CollectLi, CollectGuo2, CollectChaHuGuo, CollectCaiBaoXiang, EscapeRollStone, EscapeKnife, RollWoodCask }
}
