// Stand-in for the EasyFont text mesh component.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string text;
    public Color FontColorTop, FontColorBottom, OutlineColor, ShadowColor;
    public bool EnableShadow, EnableOutline;
}
