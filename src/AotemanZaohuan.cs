//=奥特曼选择界面=
public class AotemanZaohuan : JoyHandBoxBase
{
    public static AotemanZaohuan Instance;

    /// <summary>
    /// Init only records this instance as Instance for static access.
    /// </summary>
    public override void Init()
    {
        Instance = this;
    }
}
