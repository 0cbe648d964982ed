/*
 * Shows the level's mission name for two seconds at the start, then hides it and sets
 * alreadyShowMission.
 */
using UnityEngine;

public class ShowMission : MonoSingletonBase<ShowMission>
{
    public bool alreadyShowMission;
    public TextMesh missionText;

    // 开局显示本关任务, 显示过后才可以使用道具和暂停
    void Start()
    {
        missionText.text = GameData.Instance.curMissionType.ToString();
        // Invoke finds MissionShown by name, so renaming that method stops the text from hiding.
        Invoke("MissionShown", 2f);
    }

    void MissionShown()
    {
        missionText.gameObject.SetActive(false);
        alreadyShowMission = true;
    }
}
