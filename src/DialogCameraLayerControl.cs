//记录对话框相机哪一层接收输入
public class DialogCameraLayerControl : MonoSingletonBase<DialogCameraLayerControl>
{
    public enum DialogEventLayer { Dialog, SecondDialog }

    /// <summary>
    /// Starts at Dialog, the enum's first value, and then holds the last layer SetEventLayer set.
    /// </summary>
    public DialogEventLayer curLayer;

    public void SetEventLayer(DialogEventLayer layer)
    {
        curLayer = layer;
    }
}
