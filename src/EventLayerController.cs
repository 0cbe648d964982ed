//记录哪一层接收输入
public class EventLayerController : MonoSingletonBase<EventLayerController>
{
    /// <summary>
    /// Written by SetEventLayer; JoyHandBoxBase.Hide sets it back to UI.
    /// </summary>
    public EventLayer curLayer;

    public void SetEventLayer(EventLayer layer)
    {
        curLayer = layer;
    }
}
