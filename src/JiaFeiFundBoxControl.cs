//=嘉飞基金界面=
public class JiaFeiFundBoxControl : JoyHandBoxBase
{
    public static JiaFeiFundBoxControl Instance;

    /// <summary>
    /// Only registers the instance; display and hand handling are inherited.
    /// </summary>
    public override void Init()
    {
        Instance = this;
    }
}
