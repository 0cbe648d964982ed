/// <summary>
/// Holds shared enums for run items and obstacles, player movement states, guide prompts and
/// cumulative achievements.
/// </summary>
public enum ItemType { AwardEvent, DinosaurObstacle, LittleObstacle, Coin, ShuiJing, QianDai, Li, Guo2, ChaHuGuo, CaiBaoXiang, RollStone, Knife, WoodCask, JumpObstacle, RollObstacle, AboutObstacle }

public enum PlayerState { Run, Enlarge, Fly, LastFly, PreFly, SpringJump }

/// <summary>
/// Order matters: NewPlayerGuide.Show activates the child whose index equals the value.
/// </summary>
public enum GuideType { Jump, Roll, Left, Right }

public enum NewAchievementType { Total_UseMust }
