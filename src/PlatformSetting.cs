/// <summary>
/// Holds one setting, the channel type.
/// </summary>
public class PlatformSetting : SingletonBase<PlatformSetting>
{
    public _ChanelType ChannelType;
}
