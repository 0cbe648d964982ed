/*
 * The button list on UIController is shared by every screen. Each rebuild replaces its contents
 * and resets the index to 0, so the screen that rebuilt last owns the hand. Show also darkens the
 * background. Hide removes the background, reports the box hidden to UIController and returns
 * input to the UI layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the menu screens the hand walks through: after the slide-in the controller's button list is rebuilt from the
/// screen's active buttons, and JoyHandOK presses the selected one through its tk2dUIItem.
/// </summary>
public class JoyHandBoxBase : UIBoxBase
{
    public List<Transform> buttons = new List<Transform>();

    public override void Show()
    {
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.3f, 0.5f, EventLayer.UI);
        ReInitBoxButtonList();
    }

    public void ReInitBoxButtonList()
    {
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        // The list is rebuilt 0.3 s after the call, so buttons activated within that time are
        // included.
        yield return new WaitForSeconds(0.3f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        // Buttons inactive in the hierarchy at this moment are left out; with none active,
        // UpdateHandPosition and JoyHandOK do nothing.
        UIController.Instance.boxButtonList.AddRange(buttons.FindAll(b => b.gameObject.activeInHierarchy));
        UpdateHandPosition();
    }

    public void UpdateHandPosition()
    {
        if (UIController.Instance.buttonIndex >= 0 && UIController.Instance.buttonIndex < UIController.Instance.boxButtonList.Count)
        {
            Transform trans = UIController.Instance.boxButtonList[UIController.Instance.buttonIndex];
            // Subtracting (-20, 20, 0) puts the hand 20 units right of and 20 below the button.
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
        BlackBGControl.Instance.HideBlackBG();
        UIController.Instance.Hide(boxType);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
