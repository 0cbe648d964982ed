/// <summary>
/// Sends analytics events through AndroidConfigureAgent with comma-joined args. SendEventWithCount
/// appends count to the name, so Purchase_Gold_ and 100 give Purchase_Gold_100.
/// </summary>
public static class CollectInfoEvent
{
    public enum EventType { UseMagnet, UseMustKill, Purchase_DoubleCoin_forever, Purchase_Gold_, Purchase_Jewel_, Purchase_Strength, Purchase_Strength_Gift }

    public static void SendEvent(EventType type, params string[] args)
    {
        AndroidConfigureAgent.Instance.onEvent(type.ToString(), string.Join(",", args));
    }

    public static void SendEventWithCount(EventType type, string count, params string[] args)
    {
        AndroidConfigureAgent.Instance.onEvent(type + count, string.Join(",", args));
    }
}
