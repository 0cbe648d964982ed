// Shop table (Resources/ShopData.txt), by id.
public class ShopData : TableBase<ShopData>
{
	/// <summary>
	/// Returns the row count minus one; ShopManage builds ids 1 to this value, so 5 rows give ids 1
	/// to 4.
	/// </summary>
	public int GetDataRow() { return rows.Length - 1; }
	public string GetName(int id) { return rows[id][1]; }
	public string GetChineseName(int id) { return rows[id][2]; }
	public string GetBuyType(int id) { return rows[id][3]; }
	public string GetGiftType(int id) { return rows[id][4]; }
	/// <summary>
	/// Links a shop row to a PayData id; a non-numeric cell throws.
	/// </summary>
	public int GetPayDataID(int id) { return int.Parse(rows[id][5]); }
	public string GetBuyCount(int id) { return rows[id][6]; }
	public string GetGiftCount(int id) { return rows[id][7]; }
	public string GetIconSpriteName(int id) { return rows[id][8]; }
	public string GetBuyIconName(int id) { return rows[id][9]; }
	public string GetGiftIconName(int id) { return rows[id][10]; }
	public string GetDiscountText(int id) { return rows[id][11]; }
}
