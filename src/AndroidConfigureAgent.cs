//统计: forwards each event to the Android side
public class AndroidConfigureAgent : SingletonBase<AndroidConfigureAgent>
{
    public bool OpenActivity;

    public static void InitClass()
    {
        AndroidObject.Instance.JO.Call("InitClass");
    }

    public void sendUmengEvent(int id, string a = "", string b = "", string c = "")
    {
        // Every argument is passed to the Android method, defaults included, so it is looked up by
        // an int and three string parameters.
        AndroidObject.Instance.JO.Call("sendUmengEvent", id, a, b, c);
    }

    public void TDOnPurchase(string item, int count, int cost)
    {
        // The Android side gets the item name and two ints, and nothing is returned to the caller.
        AndroidObject.Instance.JO.Call("TDOnPurchase", item, count, cost);
    }

    //named events of CollectInfoEvent and ButtonOnClickEventCollectTool
    public void onEvent(string eventId, string label)
    {
        AndroidObject.Instance.JO.Call("onEvent", eventId, label);
    }
}
