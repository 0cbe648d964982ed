/*
 * Shows a popup that pauses the game after a 0.1-second delay and registers itself with the
 * back-click manager as the current screen. It also raises the dialog event layer and clears and
 * saves a player-data flag. Closing it through the back or close button, or after the purchase
 * callback grants 388 jewels, follows one path. That path unpauses music, restores touch, stops
 * the firework loop and hands navigation back to the game. It then asks the resume box to
 * continue. Init must run first so Instance is set.
 */
using UnityEngine;
using System.Collections;

public class GameNewHandBox : MonoBehaviour
{
    public static GameNewHandBox Instance;
    public GameObject body;
    private bool isButtonTrigger;

    public void Init()
    {
        Instance = this;
    }

    public void Show()
    {
        StartCoroutine(DelayShow());
    }

    /// <summary>
    /// Show only starts this coroutine, so its caller returns before the game is paused or the box
    /// appears.
    /// </summary>
    public IEnumerator DelayShow()
    {
        yield return new WaitForSeconds(0.1f);
        GameData.Instance.IsPause = true;
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.GameNewHandResumeBox;
        // Clearing PreType means no earlier screen is recorded while this box is open.
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
        GameEventLayerController.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);
        gameObject.SetActive(true);
        body.SetActive(true);

        // 通知 玩家继续游戏限时折扣弹框隐藏
        PlayerData.Instance.setGameNewHannBoxFalse();
        PlayerData.Instance.SaveData();
    }

    public void Hide()
    {
        AudioManger.Instance.UnPauseMusic();
        gameObject.SetActive(false);
        body.SetActive(false);

        HideCall();
    }

    private void HideCall()
    {
        // 关闭火焰音乐
        AudioManger.Instance.StopSound(AudioManger.SoundName.FireWorkLoop);

        // 跳转回原界面
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Game;
        // Recording the pause box as the previous screen sets where back navigation goes from the
        // game.
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.PauseBox;
    }

    private void BuyGameNewHand()
    {
        // 购买协议 id 7
        int iapId = 7;
        // The pay manager calls BuyGameNewHandBack with a result string, which the callback does
        // not read.
        PayBuild.PayBuildPayManage.Instance.Pay(iapId, BuyGameNewHandBack);
    }

    private void BuyGameNewHandBack(string result)
    {
        PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, 388);

        PlayerData.Instance.SaveData();

        // 取消关闭音乐
        AudioManger.Instance.UnPauseMusic();

        // 退出弹框
        PlayerController.Instance.isCanTouch = true;
        // 隐藏当前弹窗
        Hide();
        // 通知复活弹框继续游戏
        GameResumeBox.Instance.ResumeGame();
    }

    public void BackOnClick()
    {
        CloseBtOnClick();
    }

    /// <summary>
    /// Runs the same close sequence as the purchase callback, adding a click sound and no reward.
    /// </summary>
    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

        // 取消关闭音乐
        AudioManger.Instance.UnPauseMusic();

        // 退出弹框
        PlayerController.Instance.isCanTouch = true;

        // 隐藏当前弹窗
        Hide();
        // 通知复活弹框继续游戏
        GameResumeBox.Instance.ResumeGame();
    }
}
