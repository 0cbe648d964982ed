/*
 * Trigger handler that shows new-player guide hints as items tagged "Item" pass through. It picks
 * the hint from the item's type and, for dodge obstacles, from the item's local x. PlayerPrefs
 * integer keys act as persistent markers, so each AndroidConfigureAgent event number is sent only
 * on the first encounter, or on the first two for rolls. The right-dodge dinosaur branch also
 * marks the guide finished and schedules GoldCollectGuide 6.5 seconds later.
 */
using UnityEngine;

public class NewPlayerGuideCheck : MonoBehaviour
{
    private ItemBase item;
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            // Kept in a field so that CheckItemType can read the item's local position for the
            // dodge cases.
            item = col.GetComponent<ItemBase>();
            CheckItemType(item.itemType);
        }
    }

    void CheckItemType(ItemType type)
    {
        switch (type)
        {
            case ItemType.JumpObstacle:
                NewPlayerGuide.Instance.Show(GuideType.Jump);
                if (PlayerPrefs.GetInt("FirstJump", 0) == 0)
                {
                    PlayerPrefs.SetInt("FirstJump", 1);
                    PlayerPrefs.Save();
                    AndroidConfigureAgent.Instance.sendUmengEvent(4);
                }
                break;
            case ItemType.RollObstacle:
            case ItemType.WoodCask:
                NewPlayerGuide.Instance.Show(GuideType.Roll);
                if (PlayerPrefs.GetInt("FirstRoll", 0) == 0)
                {
                    PlayerPrefs.SetInt("FirstRoll", 1);
                    PlayerPrefs.Save();

                    AndroidConfigureAgent.Instance.sendUmengEvent(3);
                }
                else if (PlayerPrefs.GetInt("FirstRoll") == 1)
                {
                    PlayerPrefs.SetInt("FirstRoll", 2);
                    PlayerPrefs.Save();

                    AndroidConfigureAgent.Instance.sendUmengEvent(5);
                }
                break;
            case ItemType.AboutObstacle:
                // A local x of 0 or more gives the Left hint; a negative x gives the Right hint.
                if (item.transform.localPosition.x >= 0)//向左闪避
                {
                    NewPlayerGuide.Instance.Show(GuideType.Left);
                    if (PlayerPrefs.GetInt("FirstLeft", 0) == 0)
                    {
                        PlayerPrefs.SetInt("FirstLeft", 1);
                        PlayerPrefs.Save();

                        AndroidConfigureAgent.Instance.sendUmengEvent(6);
                    }
                }
                else//向右闪避
                {
                    NewPlayerGuide.Instance.Show(GuideType.Right);
                }
                break;
            case ItemType.DinosaurObstacle:
                if (item.transform.localPosition.x >= 0)//向左闪避
                {
                    NewPlayerGuide.Instance.Show(GuideType.Left);
                    // Both dinosaur branches mark the whole guide finished. Only the right-dodge
                    // branch records FirstRight and schedules the collect step.
                    NewPlayerGuide.Instance.isFinishNewPlayerGuide = true;
                }
                else//向右闪避
                {
                    NewPlayerGuide.Instance.Show(GuideType.Right);
                    NewPlayerGuide.Instance.isFinishNewPlayerGuide = true;
                    if (PlayerPrefs.GetInt("FirstRight", 0) == 0)
                    {
                        PlayerPrefs.SetInt("FirstRight", 1);
                        PlayerPrefs.Save();

                        AndroidConfigureAgent.Instance.sendUmengEvent(7);
                    }
                    // Invoke calls the method by name after 6.5 seconds of scaled game time, so
                    // renaming GoldCollectGuide breaks this without a compile error.
                    Invoke("GoldCollectGuide", 6.5f);
                }
                break;
        }
    }

    void GoldCollectGuide()
    {
        // Sends event 8 on the first call only; later calls change nothing.
        if (PlayerPrefs.GetInt("FirstCollect", 0) == 0)
        {
            PlayerPrefs.SetInt("FirstCollect", 1);
            PlayerPrefs.Save();

            AndroidConfigureAgent.Instance.sendUmengEvent(8);
        }
    }
}
