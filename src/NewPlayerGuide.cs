/*
 * Shows one new-player guide prompt at a time and records when the guide is done.
 */
using UnityEngine;

public class NewPlayerGuide : MonoBehaviour
{
    public static NewPlayerGuide Instance;

    // 引导做完后不再是新玩家
    public bool isFinishNewPlayerGuide
    {
        get { return !PlayerData.Instance.GetNewPlayerState(); }
        set
        {
            // Setting false does nothing, so this property cannot mark the player as new again.
            if (value)
            {
                PlayerData.Instance.SetNewPlayerState(false);
                PlayerData.Instance.SaveData();
            }
        }
    }

    void Awake()
    {
        Instance = this;
    }

    // 每个 GuideType 一个子物体 (按枚举顺序), 只显示当前提示
    public void Show(GuideType type)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == (int)type);
        }
        Debug.Log("NewPlayerGuide " + type);
    }
}
