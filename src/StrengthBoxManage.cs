using System.Collections;
using UnityEngine;

//=体力不足界面=: its items are BuySkillData rows 1 to 3
public class StrengthBoxManage : UIBoxBase
{
    public static StrengthBoxManage Instance;
    public StrengthItem[] items;

    public override void Init()
    {
        Instance = this;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].InitItem(this, int.Parse(BuySkillData.Instance.GetAddNum(i + 1)), int.Parse(BuySkillData.Instance.GetCost(i + 1)));
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.3f, 0.5f, EventLayer.UI);
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.3f);
        UIController.Instance.boxButtonList.Clear();
        UIController.Instance.buttonIndex = 0;
        foreach (StrengthItem item in items)
        {
            UIController.Instance.boxButtonList.Add(item.AddBtn);
        }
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
        BlackBGControl.Instance.HideBlackBG();
        UIController.Instance.Hide(UIBoxType.StrngthBox);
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
