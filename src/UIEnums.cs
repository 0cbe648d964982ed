/// <summary>
/// Enumerations the UI shares: UIBoxType names each menu screen, and UIBoxBase keeps a screen's own
/// and previous type in it, handing boxType to UIController.Hide; JoyHandType lists four directions
/// and Ok.
/// </summary>
public enum UIBoxType
{
    MainInterface, ModelBox, SettingBox, ComplainBox, QuitGameBox, ActivityCenterBox, NewTurnplateBox, JiaFeiFundBox,
    KeyConversionBox, ShopBox, ConversionCenterBox, DuplicateBox, StrngthBox, GiftBox, FirstGiftBox, RankRewardBox,
    LevelInfoBox, AoteJiazhuBox, AotemanZaohuan, LockWuJinBox, OneKeyFullLevelBox, AchievementBox, NewActivityBox,
    ShopItemShowBox, SkillBox, NewAchievementBox, RankingBox, AwardNameListBox, AwardNotificationBox, LoginBox,
    AboutUsBox, VipBox, VipGiftBox, TryRoleBox
}

public enum JoyHandType { JoyHand_Left, JoyHand_Right, JoyHand_Up, JoyHand_Down, JoyHand_Ok }

public enum EventLayer { UI, Dialog, SecondDialog }

public enum _ChanelType { Android_Other, Android_Official }
