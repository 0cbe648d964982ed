/*
 * Routes the Escape key by the current screen. In play it opens the pause box. On the pause box it
 * hides the box, returns to Game and unpauses. On the new-hand resume box it hands the press to
 * that box. PauseBox.Show sets CurShowType to PauseBox, so repeated presses toggle between pausing
 * and resuming.
 */
using UnityEngine;

public class GameBackClickManage : MonoBehaviour
{
    public static GameBackClickManage Instance;
    public enum ShowType { Null, Game, PauseBox, GameNewHandResumeBox }
    public ShowType CurShowType = ShowType.Game;
    public ShowType PreType;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }
        switch (CurShowType)
        {
            case ShowType.GameNewHandResumeBox:
                GameNewHandBox.Instance.BackOnClick();
                break;
            case ShowType.PauseBox:
                PauseBox.Instance.gameObject.SetActive(false);
                CurShowType = ShowType.Game;
                GameResumeBox.Instance.ResumeGame();
                break;
            case ShowType.Game:
                PauseBox.Instance.Show();
                break;
        }
    }
}
