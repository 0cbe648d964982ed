using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=主界面=
public class MainInterfaceControl : UIBoxBase
{
    public static MainInterfaceControl Instance;
    public List<Transform> buttons = new List<Transform>();

    public override void Init()
    {
        Instance = this;
        delayInitBoxButtonList();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        delayInitBoxButtonList();
    }

    public void delayInitBoxButtonList()
    {
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.1f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.AddRange(buttons);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            UIController.Instance.joyHand.position = trans.position - new Vector3(-20, 20, 0);
        }
    }

    public void JoyHandOK()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            UIController.Instance.boxButtonList[UIController.Instance.buttonIndex].GetComponent<tk2dUIItem>().SimulateClick();
        }
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.MainInterface);
    }

    public override void Back()
    {
        UIController.Instance.Show(UIBoxType.QuitGameBox);
    }

    #region 按钮事件响应

    void StartBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SingletonBase<PlayerData>.Instance.SetGameMode("WuJin");
        UIController.Instance.Show(UIBoxType.ModelBox);
        Hide();
    }

    void XunBaoBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.LockWuJinBox);
    }

    void KeyConversionBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.KeyConversionBox);
    }

    #endregion
}
