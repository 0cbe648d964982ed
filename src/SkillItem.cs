using UnityEngine;

// One skill in the SkillBox (prefab "UIScene/SkillItem"); SkillBox names it "SkillItem" + skill index.
public class SkillItem : MonoBehaviour
{
	public EasyFontTextMesh levelText;

	public void Init(int level)
	{
		levelText.text = "Lv." + level;
	}

	public void UpgradeBtBtOnClick()
	{
		int index = int.Parse(name.Substring(9));
		int level = PlayerData.Instance.GetSkillState()[index];
		// BuySkillData rows 8 to 11 price one level of skills 0 to 3, times the current level.
		int cost = int.Parse(BuySkillData.Instance.GetCost(8 + index)) * level;
		string type = BuySkillData.Instance.GetBuyType(8 + index);
		if (PlayerData.Instance.GetItemNum(type) < cost)
		{
			Debug.Log("SkillItem: not enough " + type + " for " + cost);
			return;
		}
		PlayerData.Instance.ReduceItemNum(type, cost);
		PlayerData.Instance.SetSkillState(index, level + 1);
		PlayerData.Instance.SaveData();
		Init(level + 1);
	}
}
