/*
 * Unpausing only clears GameData.IsPause; hiding the pause box is left to the caller.
 */
using UnityEngine;

public class GameResumeBox : MonoSingletonBase<GameResumeBox>
{
    public void ResumeGame()
    {
        GameData.Instance.IsPause = false;
    }
}
