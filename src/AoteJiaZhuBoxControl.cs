//=奥特曼界面=
public class AoteJiaZhuBoxControl : JoyHandBoxBase
{
    public static AoteJiaZhuBoxControl Instance;

    /// <summary>
    /// Init only records this instance as Instance for static access.
    /// </summary>
    public override void Init()
    {
        Instance = this;
    }
}
