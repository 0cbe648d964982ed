//=主界面=
public class MainInterfaceControl : JoyHandBoxBase
{
    public static MainInterfaceControl Instance;

    /// <summary>
    /// Init rebuilds the hand list too, so the main screen is walkable without a Show call.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        delayInitBoxButtonList();
    }

    /// <summary>
    /// Unlike the base Show, no black background is drawn for the main screen.
    /// </summary>
    public override void Show()
    {
        gameObject.SetActive(true);
        delayInitBoxButtonList();
    }

    public void delayInitBoxButtonList()
    {
        ReInitBoxButtonList();
    }

    /// <summary>
    /// Skips the base Hide, so the black background and event layer are left as they are.
    /// </summary>
    public override void Hide()
    {
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.MainInterface);
    }

    /// <summary>
    /// Back on the main screen opens the quit confirmation instead of closing it.
    /// </summary>
    public override void Back()
    {
        UIController.Instance.Show(UIBoxType.QuitGameBox);
    }

    #region 按钮事件响应

    void StartBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The endless mode is saved before the mode screen opens; GameData.IsWuJingMode reads it
        // back as true.
        PlayerData.Instance.SetGameMode("WuJin");
        UIController.Instance.Show(UIBoxType.ModelBox);
    }

    /// <summary>
    /// Opens LockWuJinBox and leaves the saved mode unchanged.
    /// </summary>
    void XunBaoBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.LockWuJinBox);
    }

    void KeyConversionBtOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIController.Instance.Show(UIBoxType.KeyConversionBox);
    }

    #endregion
}
