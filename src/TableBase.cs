using System;
using UnityEngine;

// A table read from Resources/<class name>.txt: tab-separated, a header line first, so rows[id] is id when ids run from 1.
public class TableBase<T> : SingletonBase<T> where T : new()
{
	protected string[][] rows = Array.ConvertAll(((TextAsset)Resources.Load(typeof(T).Name)).text.Replace("\r", "").Trim().Split('\n'), l => l.Split('\t'));
}
