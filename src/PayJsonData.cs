/*
 * Each getter finds the row whose first column matches the key and reads one column. A column is
 * read as plain text, a "1" flag, comma-separated floats for vectors and colours, or a format
 * pattern filled with the cost.
 */
using System;
using UnityEngine;

// Look of the pay offers per PayJsonType (Resources/PayJsonData.txt), rows found by their first column.
public class PayJsonData : TableBase<PayJsonData>
{
	/// <summary>
	/// A key with no row makes Array.Find return null, and the indexing then throws.
	/// </summary>
	string Get(object key, int col) { return Array.Find(rows, r => r[0] == key.ToString())[col]; }
	float[] Nums(PayJsonType type, int col) { return Array.ConvertAll(Get(type, col).Split(','), float.Parse); }
	Vector3 GetVector(PayJsonType type, int col) { float[] f = Nums(type, col); return new Vector3(f[0], f[1], f[2]); }
	/// <summary>
	/// Colours need four numbers, e.g. "1,0.5,0,1" gives full-alpha orange.
	/// </summary>
	Color GetColor(PayJsonType type, int col) { float[] f = Nums(type, col); return new Color(f[0], f[1], f[2], f[3]); }

	public bool GetIsActivedState(PayJsonType type) { return Get(type, 1) == "1"; }
	public bool GetIsJsonCtrlBt() { return Get("JsonCtrlBt", 1) == "1"; }
	public bool GetHintTextDependOnBt() { return Get("HintDependOnBt", 1) == "1"; }
	/// <summary>
	/// The cell is a format pattern, so "{0}" is replaced by the cost, e.g. 6 gives "6".
	/// </summary>
	public string GetButtonText(PayJsonType type, float cost) { return string.Format(Get(type, 2), cost); }
	public string GetHintText(PayJsonType type) { return Get(type, 3); }
	public string GetCloseBtSprite(PayJsonType type) { return Get(type, 4); }
	public Vector3 GetCloseBtScale(PayJsonType type) { return GetVector(type, 5); }
	public Color GetHintTextColor(PayJsonType type) { return GetColor(type, 6); }
	public Color GetHintTextShadowColor(PayJsonType type) { return GetColor(type, 7); }
	public Color GetHintTextOutlineColor(PayJsonType type) { return GetColor(type, 8); }
	public Vector3 GetGiftButtonTouchSize(PayJsonType type) { return GetVector(type, 9); }
}
