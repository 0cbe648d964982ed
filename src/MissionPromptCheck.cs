/*
 * Trigger handler that, when a collider tagged "Item" enters, asks the shared
 * MissionPromptCheckManager to float an arrow above that item. For dinosaur obstacles it requests
 * a danger arrow while PlayerData reports the new-player state, whatever the mission is. Then the
 * current mission type in GameData picks the one ItemType that earns a mission arrow.
 * MissionPromptCheckManager.Instace must already be set by that manager's Start before any trigger
 * fires.
 */
using PathologicalGames;
using UnityEngine;

public class MissionPromptCheck : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        { 
            // The tag is the only filter before itemType is read, and the same ItemBase drives
            // both the danger check and the mission switch.
            ItemBase item = col.GetComponent<ItemBase>();

            // This runs before the switch and apart from it, so under KillDinosaur a new player's
            // dinosaur gets both a danger arrow and a mission arrow, each 5 units up.
            if (PlayerData.Instance.GetNewPlayerState() && item.itemType == ItemType.DinosaurObstacle)
            {
                MissionPromptCheckManager.Instace.ShowDangerPrompt(Vector3.up * 5, col.transform);
            }

            // Mission types without a case here, and items that don't match the active case, get
            // no mission arrow.
            switch (GameData.Instance.curMissionType)
            {
                case MissionCheckManager.CheckType.KillLitttlObstacle:
                    // Offsets are heights above the item: 2 for little obstacles, 5 for dinosaurs
                    // and 2.5 for the rest. Because each offset is purely vertical, the manager's
                    // lane test sees the item's own x.
                    if (item.itemType == ItemType.LittleObstacle)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.KillDinosaur:
                    if (item.itemType == ItemType.DinosaurObstacle)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 5, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectCoin:
                    if (item.itemType == ItemType.Coin)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectShuiJing:
                    if (item.itemType == ItemType.ShuiJing)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectQianDai:
                    if (item.itemType == ItemType.QianDai)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectLi:
                    if (item.itemType == ItemType.Li)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectGuo2:
                    if (item.itemType == ItemType.Guo2)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectChaHuGuo:
                    if (item.itemType == ItemType.ChaHuGuo)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.CollectCaiBaoXiang:
                    if (item.itemType == ItemType.CaiBaoXiang)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                // Escape and roll missions go through the same prompt path as collection missions;
                // only the matched item type differs.
                case MissionCheckManager.CheckType.EscapeRollStone:
                    if (item.itemType == ItemType.RollStone)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.EscapeKnife:
                    if (item.itemType == ItemType.Knife)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
                case MissionCheckManager.CheckType.RollWoodCask:
                    if (item.itemType == ItemType.WoodCask)
                    {
                        MissionPromptCheckManager.Instace.ShowMissionPrompt(Vector3.up * 2.5f, col.transform);
                    }
                    break;
            }
        }
    }
}
