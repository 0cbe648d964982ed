/// <summary>
/// Forwards button clicks and Android back presses to AndroidConfigureAgent as named events.
/// </summary>
public static class ButtonOnClickEventCollectTool
{
    public static void CollectButtonOnClickEvent(string name = "")
    {
        AndroidConfigureAgent.Instance.onEvent("ButtonOnClick", name);
    }

    public static void CollectAndroidBackButtonOnClick(string boxName)
    {
        AndroidConfigureAgent.Instance.onEvent("AndroidBackButtonOnClick", boxName);
    }
}
