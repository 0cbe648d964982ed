/*
 * Runs the mode selection screen. Init rolls the daily achievements when the saved day differs
 * from today, then shows the VIP mark. Show hides the main screen, refreshes the achievement count
 * and VIP mark, and rebuilds the hand list. Back closes this screen and shows the main screen
 * again.
 */
using System;
using UnityEngine;

//=模式选择界面=
public class ModelBox : JoyHandBoxBase
{
    public static ModelBox Instance;
    public ModelInfo modelInfo;
    public EasyFontTextMesh achieveCountText;   //成就提示
    public GameObject vipMark;

    public override void Init()
    {
        Instance = this;
        // The daily draw: once a day, fixed ids the first time ever.
        string today = DateTime.Now.ToShortDateString();
        // Days are compared as short date strings in the current culture, so a change of culture
        // or clock can start a new draw.
        if (PlayerData.Instance.GetMeiRiDay() != today)
        {
            // An empty saved id list reads back as null, which marks the first draw ever.
            if (PlayerData.Instance.GetMeiRiAchievementIds() == null)
            {
                AchievementCheckManage.Instance.CreatRandomMeiRiAchieve(true);
            }
            else
            {
                AchievementCheckManage.Instance.CreatRandomMeiRiAchieve();
            }
            // Storing the date only after drawing keeps the draw to once per date string.
            PlayerData.Instance.SetMeiRiDay(today);
            PlayerData.Instance.SaveData();
        }
        refleshVipShow();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        UIController.Instance.MainInterfaceScr.gameObject.SetActive(false);   //the mode screen takes the main screen's place
        ShowTotalAchieveCount();
        refleshVipShow();
        ReInitBoxButtonList();
    }

    public void ShowTotalAchieveCount()
    {
        achieveCountText.text = AchievementBox.Instance.GetTotalAchieveCount().ToString();
    }

    public void refleshVipShow()
    {
        // The mark follows the saved VIP flag each time the screen is built or shown.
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
        // ModelBox is reported closed before the main screen is shown again.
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
