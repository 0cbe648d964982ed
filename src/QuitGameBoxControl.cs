/*
 * Quit confirmation screen; the sure button records the click and writes a log line.
 */
using UnityEngine;

//=退出游戏=
public class QuitGameBoxControl : JoyHandBoxBase
{
    public static QuitGameBoxControl Instance;

    public override void Init()
    {
        Instance = this;
    }

    void SureBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        Debug.Log("Application.Quit");
    }
}
