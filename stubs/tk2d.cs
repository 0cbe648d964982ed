// Stand-in for the 2D Toolkit (tk2d) sprite, text and UI components.
using UnityEngine;

/// <summary>
/// Stores the name only; tk2d also switches the displayed sprite.
/// </summary>
public class tk2dSprite : MonoBehaviour
{
    public Color color;
    public Vector3 scale = Vector3.one;
    public string spriteName;

    public void SetSprite(string newSpriteName) { spriteName = newSpriteName; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}

public class tk2dUITextInput : MonoBehaviour
{
    public string Text;
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName;

    public void SimulateClick() { sendMessageTarget.SendMessage(SendMessageOnClickMethodName); }
}
