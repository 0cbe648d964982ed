// Prices in coins or jewels (Resources/BuySkillData.txt), by row: 1-3 strength, 4-7 game items, 8-11 skill levels.
public class BuySkillData : TableBase<BuySkillData>
{
	public string GetCost(int row) { return rows[row][1]; }
	public string GetBuyType(int row) { return rows[row][2]; }
	// What the row gives (strength for rows 1-3).
	public string GetAddNum(int row) { return rows[row][3]; }
}
