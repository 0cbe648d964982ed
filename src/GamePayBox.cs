/*
 * Scene-held pay box, registered on Awake and shown by activating it.
 */
using UnityEngine;

public class GamePayBox : MonoBehaviour
{
    public static GamePayBox Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
