/*
 * Shows one daily challenge and lets its reward be claimed once. Init fills the description from
 * AchievementData by id and the progress from PlayerData by index, and enables the get collider
 * only when the reward is unclaimed and the target is reached. GetBtn claims the reward, then
 * redraws through Init.
 */
using System.Collections.Generic;
using UnityEngine;

// One daily challenge in the AchievementBox (prefab "UIScene/AchievementItem").
public class AchievementItem : MonoBehaviour
{
	public GameObject colliderObj;
	public Transform getBtn;
	public EasyFontTextMesh descText;
	public EasyFontTextMesh numText;
	int id;
	int index;

	public void Init(int id, int index, bool isAlreadyGet)
	{
		this.id = id;
		this.index = index;
		int target = AchievementData.Instance.GetTargetNum(id);
		int cur = (int)PlayerData.Instance.GetMeiRiState(index);
		descText.text = AchievementData.Instance.GetDesc(id);
		numText.text = isAlreadyGet ? "已领取" : cur + "/" + target;
		colliderObj.GetComponent<Collider>().enabled = !isAlreadyGet && cur >= target;
	}

	public void GetBtn()
	{
		List<int> got = new List<int>(PlayerData.Instance.GetMeiRiAlreadyGet() ?? new int[0]);
		// Rechecks both conditions, so a claimed or unfinished challenge gives nothing even when
		// clicked.
		if (got.Contains(id) || PlayerData.Instance.GetMeiRiState(index) < AchievementData.Instance.GetTargetNum(id)) return;
		got.Add(id);
		PlayerData.Instance.SetMeiRiAlreadyGet(got.ToArray());
		PlayerData.Instance.AddItemNum(AchievementData.Instance.GetAwardType(id), AchievementData.Instance.GetAwardNum(id));
		PlayerData.Instance.SaveData();
		Init(id, index, true);
	}
}
