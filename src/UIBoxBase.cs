using UnityEngine;

/// <summary>
/// Base of every menu screen. A screen without a class of its own is a plain UIBoxBase: Show activates it,
/// Back and Hide deactivate it and return through UIController.Hide with boxType.
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    public UIBoxType preBoxType;
    public UIBoxType boxType;   //plain screens: their own type, set by the scene

    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
        UIController.Instance.Hide(boxType);
    }

    public virtual void Back()
    {
        Hide();
    }
}
