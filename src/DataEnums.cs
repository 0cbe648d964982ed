// Enums of the data tables (values of AchievementType are the groups in AchievementData.txt).
public enum AchievementType
{
	Meiri_SingleboardScore, Meiri_SingleboardGetCoin, Meiri_SingleboardDistabce, Meiri_SingleboardGetJewel,
	Meiri_UpgradePlayerCount, Meiri_UpgradeSkillCount, Meiri_UpgradeScoreount, Xinshou_RunCount,
	Meiri_UseProps, Meiri_KillMonster, Meiri_RunCount, Meiri_Revive
}

public enum PayItemType { CoinGift, JewelGift, PowerGift, Jubaopeng }

public enum ShopItemType { Coin, Jewel, Power, DoubleCoin }

public enum PayJsonType { Shop, Jubaopeng, PowerGift }
