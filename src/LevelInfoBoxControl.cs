//=关卡详情界面=
public class LevelInfoBoxControl : JoyHandBoxBase
{
    public static LevelInfoBoxControl Instance;

    /// <summary>
    /// Registers the instance; all display and hand handling is inherited.
    /// </summary>
    public override void Init()
    {
        Instance = this;
    }
}
