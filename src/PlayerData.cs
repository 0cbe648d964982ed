/*
 * Each getter has a default for a missing key. Only SaveData and the first GetFirstInTime call
 * flush PlayerPrefs to disk. Changing a prop count raises that prop's change event, but only when
 * the stored value actually changes.
 */
using System;
using UnityEngine;

// The player's save, read from and written to PlayerPrefs on every call (no cache).
public class PlayerData : SingletonBase<PlayerData>
{
	public enum ItemType { Coin, Jewel, Magnet, MultipleCoin, ProtectShield, MustKill, Aircraft }

	public event Action<int> MagnetChangeEvent, MultipleCoinChangeEvent, SheildChangeEvent, MustKillChangeEvent, AircraftChangeEvent;

	public int GetItemNum(ItemType type) { return GetItemNum(type.ToString()); }
	public int GetItemNum(string name) { return PlayerPrefs.GetInt(name, 0); }

	public void SetItemNum(ItemType type, int num)
	{
		// Writing the same value is skipped and raises no event, e.g. adding 0.
		if (GetItemNum(type) == num) return;
		PlayerPrefs.SetInt(type.ToString(), num);
		// Coin and Jewel map to null and raise no event.
		Action<int> e = type == ItemType.Magnet ? MagnetChangeEvent : type == ItemType.MultipleCoin ? MultipleCoinChangeEvent
			: type == ItemType.ProtectShield ? SheildChangeEvent : type == ItemType.MustKill ? MustKillChangeEvent
			: type == ItemType.Aircraft ? AircraftChangeEvent : null;
		// Handlers get the new count after it is already stored.
		if (e != null) e(num);
	}
	public void AddItemNum(ItemType type, int num) { SetItemNum(type, GetItemNum(type) + num); }
	/// <summary>
	/// There is no floor at zero: reducing 3 from 1 stores -2.
	/// </summary>
	public void ReduceItemNum(ItemType type, int num) { SetItemNum(type, GetItemNum(type) - num); }
	/// <summary>
	/// The name must match an ItemType member exactly, or Enum.Parse throws.
	/// </summary>
	public void ReduceItemNum(string name, int num) { ReduceItemNum((ItemType)Enum.Parse(typeof(ItemType), name), num); }

	/// <summary>
	/// Strength is kept under its own key and raises no event.
	/// </summary>
	public void AddStrength(int num) { PlayerPrefs.SetInt("Strength", GetStrength() + num); }
	public int GetStrength() { return PlayerPrefs.GetInt("Strength", 0); }

	// Int arrays are kept as "1,2,3"; an empty string is null.
	int[] GetInts(string key, string def) { string s = PlayerPrefs.GetString(key, def); return s == "" ? null : Array.ConvertAll(s.Split(','), int.Parse); }
	/// <summary>
	/// null is stored as an empty string, which GetInts reads back as null; {3,7} becomes "3,7".
	/// </summary>
	void SetInts(string key, int[] value) { PlayerPrefs.SetString(key, value == null ? "" : string.Join(",", value)); }

	public int[] GetMeiRiAchievementIds() { return GetInts("MeiRiIds", ""); }
	public void SetMeiRiAchievementIds(int[] ids) { SetInts("MeiRiIds", ids); }
	public int[] GetMeiRiAlreadyGet() { return GetInts("MeiRiAlreadyGet", ""); }
	public void SetMeiRiAlreadyGet(int[] ids) { SetInts("MeiRiAlreadyGet", ids); }
	/// <summary>
	/// Per-slot daily progress is kept under MeiRiState0, MeiRiState1 and so on; a missing slot
	/// reads 0.
	/// </summary>
	public float GetMeiRiState(int slot) { return PlayerPrefs.GetFloat("MeiRiState" + slot, 0); }
	public void SetMeiRiState(int slot, float num) { PlayerPrefs.SetFloat("MeiRiState" + slot, num); }
	/// <summary>
	/// Writes slots 0 to nums.Length-1 and leaves any higher slots as they were.
	/// </summary>
	public void SetMeiRiState(float[] nums) { for (int i = 0; i < nums.Length; i++) SetMeiRiState(i, nums[i]); }
	public string GetMeiRiDay() { return PlayerPrefs.GetString("MeiRiDay", ""); }
	public void SetMeiRiDay(string day) { PlayerPrefs.SetString("MeiRiDay", day); }

	/// <summary>
	/// A player with no saved flag counts as new.
	/// </summary>
	public bool GetNewPlayerState() { return PlayerPrefs.GetInt("NewPlayer", 1) == 1; }
	public void SetNewPlayerState(bool state) { PlayerPrefs.SetInt("NewPlayer", state ? 1 : 0); }
	public int GetSelectedLevel() { return PlayerPrefs.GetInt("SelectedLevel", 1); }
	public int GetCurrentChallengeLevel() { return PlayerPrefs.GetInt("CurrentChallengeLevel", 1); }

	// One level per skill: magnet, multiple coin, protect shield, must-kill.
	public int[] GetSkillState() { return GetInts("SkillState", "1,1,1,1"); }
	/// <summary>
	/// Reads all levels, changes one and writes them back; an index past the saved array throws.
	/// </summary>
	public void SetSkillState(int index, int level) { int[] s = GetSkillState(); s[index] = level; SetInts("SkillState", s); }

	// Times are seconds since 1970 (TimeTool), kept as strings.
	public long GetTryRoleTime() { return long.Parse(PlayerPrefs.GetString("TryRoleTime", "0")); }
	public void SetTryRoleTime(long time) { PlayerPrefs.SetString("TryRoleTime", time.ToString()); }
	/// <summary>
	/// The first call stamps the current time and saves at once, so later calls return that same
	/// moment.
	/// </summary>
	public long GetFirstInTime()
	{
		if (!PlayerPrefs.HasKey("FirstInTime"))
		{
			PlayerPrefs.SetString("FirstInTime", TimeTool.DateTimeToTimestamp(DateTime.Now).ToString());
			PlayerPrefs.Save();
		}
		return long.Parse(PlayerPrefs.GetString("FirstInTime", "0"));
	}
	// The one-day sale has ended.
	public void setTimeSaler() { PlayerPrefs.SetInt("TimeSaler", 1); }
	public bool getTimeSaler() { return PlayerPrefs.GetInt("TimeSaler", 0) == 1; }

	public bool getVipValue() { return PlayerPrefs.GetInt("Vip", 0) == 1; }
	public void setVipValue(bool vip) { PlayerPrefs.SetInt("Vip", vip ? 1 : 0); }
	public void setVipDateTime(string date) { PlayerPrefs.SetString("VipDateTime", date); }
	public string getVipDateTime() { return PlayerPrefs.GetString("VipDateTime", ""); }
	public void setGameNewHannBoxFalse() { PlayerPrefs.SetInt("GameNewHandBox", 0); }

	public int GetForeverMultipleCoin() { return PlayerPrefs.GetInt("ForeverMultipleCoin", 0); }
	public void SetForeverMultipleCoin(int value) { PlayerPrefs.SetInt("ForeverMultipleCoin", value); }
	public void SetGameMode(string mode) { PlayerPrefs.SetString("GameMode", mode); }
	/// <summary>
	/// With no saved mode, the game counts as "WuJin".
	/// </summary>
	public string GetGameMode() { return PlayerPrefs.GetString("GameMode", "WuJin"); }

	public void SaveData() { PlayerPrefs.Save(); }
}
