using System;

// Billing table (Resources/PayData.txt), rows found by id or by PayItemType name.
public class PayData : TableBase<PayData>
{
	string[] Row(int id) { return Array.Find(rows, r => r[0] == id.ToString()); }
	string[] Row(PayItemType type) { return Array.Find(rows, r => r[4] == type.ToString()); }

	public int GetPayCode(int id) { return int.Parse(Row(id)[1]); }
	public int GetPayCode(PayItemType type) { return int.Parse(Row(type)[1]); }
	public float GetCost(int id) { return float.Parse(Row(id)[2]); }
	public string GetPayBtName(int id) { return Row(id)[3]; }
	// What the gift gives: coins, jewels or strength.
	public int GetGiftNum(PayItemType type) { return int.Parse(Row(type)[5]); }
}
