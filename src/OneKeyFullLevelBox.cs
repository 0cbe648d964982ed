//=一键满级二次确认=
public class OneKeyFullLevelBox : JoyHandBoxBase
{
    public static OneKeyFullLevelBox Instance;

    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays the close sound and goes through the shared Hide, which restores the UI event layer.
    /// </summary>
    public void HideSecondSure()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
