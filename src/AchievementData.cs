/*
 * Getters index rows by id and parse one column on every call. Nothing is cached, so a malformed
 * cell throws only when it is read.
 */
using System;

// Challenge table (Resources/AchievementData.txt), by id.
public class AchievementData : TableBase<AchievementData>
{
	/// <summary>
	/// Row count minus one, so 31 rows give 30.
	/// </summary>
	public int GetDataRow() { return rows.Length - 1; }
	public int GetGroup(int id) { return int.Parse(rows[id][1]); }
	public int GetStep(int id) { return int.Parse(rows[id][2]); }
	public int GetCheckType(int id) { return int.Parse(rows[id][3]); }
	public int GetTargetNum(int id) { return int.Parse(rows[id][4]); }
	/// <summary>
	/// Case-sensitive; an unknown name throws.
	/// </summary>
	public PlayerData.ItemType GetAwardType(int id) { return (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), rows[id][5]); }
	public int GetAwardNum(int id) { return int.Parse(rows[id][6]); }
	public string GetDesc(int id) { return rows[id][7]; }
}
