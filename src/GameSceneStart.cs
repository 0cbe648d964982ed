/*
 * Initialises the player UI, then the new-hand box. Return or joystick button 0 is passed to
 * PlayerUI as a confirm.
 */
using UnityEngine;

public class GameSceneStart : MonoBehaviour
{
    public PlayerUI playerUI;
    public GameNewHandBox gameNewHandBox;

    void Start()
    {
        playerUI.Init();
        gameNewHandBox.Init();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            PlayerUI.Instance.joyHandOk();
        }
    }
}
