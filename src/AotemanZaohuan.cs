using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//奥特曼选择界面: not opened through UIController.Show, so it keeps curBoxType itself
public class AotemanZaohuan : UIBoxBase
{
    public static AotemanZaohuan Instance;
    public List<Transform> buttons = new List<Transform>();

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        preBoxType = UIController.Instance.curBoxType;
        UIController.Instance.curBoxType = UIBoxType.AotemanZaohuan;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19, 0.3f, 0.5f, EventLayer.UI);
        StartCoroutine(InitBoxButtonList());
    }

    IEnumerator InitBoxButtonList()
    {
        yield return new WaitForSeconds(0.3f);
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
        BlackBGControl.Instance.HideBlackBG();
        gameObject.SetActive(false);
        UIController.Instance.curBoxType = preBoxType;
        UIController.Instance.Hide(UIBoxType.AotemanZaohuan);
    }
}
