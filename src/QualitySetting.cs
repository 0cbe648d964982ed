/// <summary>
/// Global quality flag, true unless some code sets it false.
/// </summary>
public static class QualitySetting
{
    public static bool IsHighQuality = true;
}
