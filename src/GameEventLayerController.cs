/*
 * Holds which layer, UI or dialog, takes input; it is set through SetEventLayer.
 */
using UnityEngine;

public class GameEventLayerController : MonoSingletonBase<GameEventLayerController>
{
    public enum EventLayer { UI, Dialog }
    public EventLayer curEventLayer;

    public void SetEventLayer(EventLayer layer)
    {
        curEventLayer = layer;
    }
}
