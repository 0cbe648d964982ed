using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//=模式选择界面=
public class ModelBox : UIBoxBase
{
    public static ModelBox Instance;
    public ModelInfo modelInfo;
    public List<Transform> buttons = new List<Transform>();
    public EasyFontTextMesh achieveCountText;   //成就提示
    public GameObject vipMark;

    public override void Init()
    {
        Instance = this;
        // The daily draw: once a day, fixed ids the first time ever.
        string today = DateTime.Now.ToShortDateString();
        if (PlayerData.Instance.GetMeiRiDay() != today)
        {
            if (PlayerData.Instance.GetMeiRiAchievementIds() == null)
            {
                AchievementCheckManage.Instance.CreatRandomMeiRiAchieve(true);
            }
            else
            {
                AchievementCheckManage.Instance.CreatRandomMeiRiAchieve();
            }
            PlayerData.Instance.SetMeiRiDay(today);
            PlayerData.Instance.SaveData();
        }
        refleshVipShow();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        ShowTotalAchieveCount();
        refleshVipShow();
        ReInitBoxButtonList();
    }

    public void ReInitBoxButtonList()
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

    public void ShowTotalAchieveCount()
    {
        achieveCountText.text = AchievementBox.Instance.GetTotalAchieveCount().ToString();
    }

    public void refleshVipShow()
    {
        vipMark.SetActive(PlayerData.Instance.getVipValue());
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.ModelBox);
    }

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIController.Instance.Show(UIBoxType.MainInterface);
    }

    #region 按钮事件响应

    void AchievementBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.AchievementBox);
    }

    void SkillBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.SkillBox);
    }

    void VipBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.VipBox);
    }

    void DuplicateBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.DuplicateBox);
    }

    #endregion
}
