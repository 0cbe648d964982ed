/*
 * Adds to a running total per achievement type and saves it at once.
 */
using UnityEngine;

public class NewAchievementCheckManager : SingletonBase<NewAchievementCheckManager>
{
    // 累计值存在 PlayerPrefs, 键为类型名
    public void Check(NewAchievementType type, int count)
    {
        string key = type.ToString();
        // A missing key starts from 0, so the first call stores count itself.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + count);
        PlayerPrefs.Save();
    }
}
