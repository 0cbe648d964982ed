/*
 * Shows the first gift screen: Show activates the body, runs the base show, then reports the
 * screen to UIController. Hide deactivates the body before the base hide.
 */
using UnityEngine;

//=第一个礼包界面=: an overlay, takes the input while BodyTran is shown
public class FirstGiftBox : JoyHandBoxBase
{
    public static FirstGiftBox Instance;
    public Transform BodyTran;

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        BodyTran.gameObject.SetActive(true);
        base.Show();
        UIController.Instance.Show(UIBoxType.FirstGiftBox);
    }

    public override void Hide()
    {
        BodyTran.gameObject.SetActive(false);
        base.Hide();
    }
}
