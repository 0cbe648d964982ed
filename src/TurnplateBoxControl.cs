//=转盘界面=
public class TurnplateBoxControl : JoyHandBoxBase
{
    /// <summary>
    /// Holds the last TurnplateBoxControl whose Init ran; it is null before any has.
    /// </summary>
    public static TurnplateBoxControl Instance;

    public override void Init()
    {
        Instance = this;
    }
}
