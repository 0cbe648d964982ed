/*
 * Builds and animates a skill list panel. Init creates one SkillItem row per entry of the player's
 * skill state array. Show slides the panel to the origin and, after a delay, hands the rows to
 * UIController as the navigable button list. UpdateHandPosition moves the joystick hand beside the
 * selected row and stores that index in lastIndex, so reopening restores the selection. Hide
 * slides the panel away, deactivates it when the tween ends and rebuilds ModelBox's button list.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using DG.Tweening;


public class SkillBox : UIBoxBase
{
    public static SkillBox Instance;

    public Transform SkillContainer;
    public List<Transform> SkillItemList = new List<Transform>();

    float SkillItemFirstPosY = 165;
    float SkillItemHeight = 130;

    int[] skillState;

    Vector3 hidePos = new Vector3(0, 1000, 0);

    public int lastIndex = 0;
    
    float playTime = 0.4f;

    public override void Init()
    {
        Instance = this;

        skillState = PlayerData.Instance.GetSkillState();

        // Rows are built only while the container is empty, so a repeated Init adds no duplicates,
        // but existing rows keep their earlier state.
        if (SkillContainer.childCount == 0)
        {
            for (int i = 0; i < skillState.Length; i++)
            {
                Transform tempItem = ((GameObject)GameObject.Instantiate(Resources.Load("UIScene/SkillItem"))).transform;
                tempItem.parent = SkillContainer;
                tempItem.name = "SkillItem" + i;
                // Rows stack downward: row i sits at y = 165 - 130*i, so row 2 is at -95.
                tempItem.localPosition = new Vector3(0, SkillItemFirstPosY - i * SkillItemHeight, 0);
                tempItem.GetComponent<SkillItem>().Init(skillState[i]);

                SkillItemList.Add(tempItem);
            }
        }
    }

    void ResetPositon()
    {
        transform.localPosition = hidePos;
    }

    public override void Show()
    {
        ResetPositon();

        this.gameObject.SetActive(true);

        // The backdrop gets playTime before the branch below sets it, so it uses the value left by
        // the previous Show or Hide (0.4 on first use).
        BlackBGControl.Instance.ShowBlackBG(19, playTime, 0.5f, EventLayer.UI);

        // Stops any running show or hide tween so two moves don't fight over the position.
        DOTween.Kill("TurnTranTween");

        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            transform.DOLocalMove(Vector3.zero, playTime).
                SetEase(Ease.OutElastic).
                SetId("TurnTranTween");
        }
        else
        {
            playTime = 0.3f;
            transform.DOLocalMove(Vector3.zero, playTime).
                SetEase(Ease.InOutBack).
                SetId("TurnTranTween");
        }

        StartCoroutine(InitBoxButtonList());

    }

    public void ReInitSkillBoxButtonList()
    {
        StartCoroutine(InitBoxButtonList());
    }
    
    IEnumerator InitBoxButtonList()
    {
        // The 0.6 second wait outlasts either show tween (0.5 or 0.3).
        yield return new WaitForSeconds(0.6f);

        // Restores the selection saved by UpdateHandPosition.
        UIController.Instance.buttonIndex = lastIndex;

        UIController.Instance.boxButtonList.Clear();
        for (int i = 0; i < SkillItemList.Count; i++)
        {
            UIController.Instance.boxButtonList.Add(SkillItemList[i]);
        }
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        lastIndex = UIController.Instance.buttonIndex;

        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform item = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            // Subtracting (-137, -28) puts the hand 137 units right of and 28 above the row.
            UIController.Instance.joyHand.localPosition = item.localPosition - new Vector3(-137f, -28f, 0);
        }
    }

    public void JoyHandOK()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform item = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            // An out-of-range index does nothing on confirm.
            item.GetComponent<SkillItem>().UpgradeBtBtOnClick();
        }
    }


    public override void Hide()
    {
        playTime = 0.3f;

        DOTween.Kill("TurnTranTween");

        BlackBGControl.Instance.HideBlackBG(playTime, null);

        UIController.Instance.Hide(UIBoxType.SkillBox);

        EventLayerController.Instance.SetEventLayer(EventLayer.UI);

        // -hidePos is (0, -1000), so the panel leaves downward after entering from above.
        transform.DOLocalMove(-hidePos, playTime).
            SetEase(Ease.InOutBack).
            OnComplete(HideCall).
            SetId("TurnTranTween");

        ModelBox.Instance.ReInitBoxButtonList();
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }


    public override void Back()
    {
        Hide();
    }

    public void CloseBtn()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

}
