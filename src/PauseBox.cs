/*
 * Pause overlay: showing it pauses play and tells GameBackClickManage that Escape should close it.
 */
using UnityEngine;

public class PauseBox : MonoBehaviour
{
    public static PauseBox Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        GameData.Instance.IsPause = true;
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.PauseBox;
        gameObject.SetActive(true);
    }
}
