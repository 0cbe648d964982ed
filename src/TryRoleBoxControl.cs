/*
 * Runs the trial-role popup. Show dims the background and, after a short delay, points the shared
 * joystick hand at the one confirm button. Confirm, joystick OK and back all go through Hide. Hide
 * saves the current time as the trial-role timestamp, tells the UI controller to refresh it,
 * closes the box and hands joystick focus back to the duplicate box.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TryRoleBoxControl : UIBoxBase
{
    [HideInInspector]
    public static TryRoleBoxControl Instance;

    //按钮控制
    public Transform sureBtn;
    #region override

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        gameObject.SetActive(true);

        BlackBGControl.Instance.ShowBlackBG(49, 0.0f, 0.5f, EventLayer.UI);

        StartCoroutine(InitBoxButtonList());

    }

    IEnumerator InitBoxButtonList()
    {
        // The delay lets the box open before the shared button list is rebuilt.
        yield return new WaitForSeconds(0.1f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        UIController.Instance.boxButtonList.Add(sureBtn);
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            // Subtracting (-20, 20, 0) places the hand 20 units right of and 20 below the button.
            UIController.Instance.joyHand.localPosition = trans.localPosition - new Vector3(-20, 20, 0);
        }
    }

    public void JoyHandOK()
    {
        SureBtOnClick();
    }

    public override void Hide()
    {
        // The time is saved on every close, whichever of confirm, joystick OK or back caused it.
        long timeSpan = TimeTool.DateTimeToTimestamp(DateTime.Now);
        PlayerData.Instance.SetTryRoleTime(timeSpan);
        Debug.Log(" PlayerData.Instance.SetTryRoleTime : " + timeSpan);
        UIController.Instance.InitTryRoleTime();
        BlackBGControl.Instance.HideBlackBG();
        UIController.Instance.Hide(UIBoxType.TryRoleBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        gameObject.SetActive(false);

        // This runs last, after the box is already inactive, so the duplicate box takes over the
        // button list.
        DuplicateBoxManage.Instance.ReInitBoxButtonList();
    }

    void SureBtOnClick()
    {
        Hide();
    }

    public override void Back()
    {
        Hide();
    }
    #endregion
}
