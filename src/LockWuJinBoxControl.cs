/*
 * Shows a two-button confirm box that can also be driven by a joystick hand cursor. Show slides
 * the box down to y = 80, and after 0.4 s puts cancelBtn and SureBtn into UIController's shared
 * button list with SureBtn selected. JoyHandOK runs whichever button is selected. Confirming sets
 * the game mode and opens the model box. Both buttons call Hide, which slides the box out,
 * deactivates it, and hands the button list back to ModelBox.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Holoville.HOTween;

public class LockWuJinBoxControl : UIBoxBase
{
    public static LockWuJinBoxControl LockInstance;
    public Transform cancelBtn;
    public Transform SureBtn;
    float playTime = 0.3f;
    Vector3 hidePos = new Vector3(0, 800, 0);

    public override void Init()
    {
        // Overwritten on every Init, so the most recent instance wins.
        LockInstance = this;
    }

    public override void Show()
    {
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);

        HOTween.Kill(transform);
        HOTween.To(transform, playTime, new TweenParms()
            .Prop("localPosition", new Vector3(0, 80, 0))
            .Ease(EaseType.EaseOutBack));

        // The 0.4 s wait outlasts the 0.3 s slide, so the hand is placed after the buttons have
        // arrived.
        StartCoroutine(InitBoxButtonList());

    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.4f);
        UIController.Instance.boxButtonList.Clear();
        // Index 1 is SureBtn, because cancelBtn is added first at index 0.
        UIController.Instance.buttonIndex = 1;
        UIController.Instance.boxButtonList.Add(cancelBtn);
        UIController.Instance.boxButtonList.Add(SureBtn);
        UpdateHandPosition();
    }
   
    public void UpdateHandPosition()
    {
        // If the index is out of range, including while the list is still empty, the hand stays
        // where it is.
        if (UIController.Instance.buttonIndex >= 0 &&
            UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform target = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];

            // Subtracting (-20, -40, 0) offsets the hand; a button at (100, 0, 0) puts the hand at
            // (120, 40, 0).
            UIController.Instance.joyHand.localPosition = target.localPosition - new Vector3(-20, -40, 0);
        }
    }


    public void JoyHandOK()
    {
        if (UIController.Instance.buttonIndex == 0)
        {
            QuitOnClick();
        }
        else
        {
            ChallengeOnClick();
        }

    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(playTime, null);

        UIController.Instance.Hide(UIBoxType.LockWuJinBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);

        HOTween.Kill(transform);
        HOTween.To(transform, playTime,
            new TweenParms()
            .Prop("localPosition", hidePos)
            .Ease(EaseType.EaseInBack)
            .OnComplete(HideCall));
    }

    public override void Back()
    {
        // Back is ignored while a slide is running, so it cannot start a second Hide mid-tween.
        if (HOTween.IsTweening(transform))
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();
        
    }

    void HideCall()
    {
        gameObject.SetActive(false);

        // Runs after deactivation so the shared button list goes back to ModelBox's buttons.
        ModelBox.Instance.ReInitBoxButtonList();
    }



    #region 按钮事件响应

    void ChallengeOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // On high quality, curBoxType changes at once and the model box appears 0.2 s later;
        // otherwise it is shown immediately.
        if (QualitySetting.IsHighQuality)
        {
            UIController.Instance.curBoxType = UIBoxType.ModelBox;
            Invoke("DelayShowModelBox", 0.2f);
        }
        else
        {
            DelayShowModelBox();
        }

        PlayerData.Instance.SetGameMode("XunBao");
        UIController.Instance.Hide(UIBoxType.MainInterface);
        this.Hide();
    }

    void DelayShowModelBox()
    {
        UIController.Instance.Show(UIBoxType.ModelBox);
    }

    void QuitOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        this.Hide();
    }

    #endregion
}
