/*
 * Protect shield box, registered on Awake and shown by activating it.
 */
using UnityEngine;

public class ProtectShieldBox : MonoBehaviour
{
    public static ProtectShieldBox Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
