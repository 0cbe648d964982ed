using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine loop and a fresh PlayerPrefs file, and reads what the game logs.</summary>
public abstract class SceneTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "runner-test-prefs-" + Environment.ProcessId + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		File.Delete(prefs);
		Host.Reset();
		PayBuild.PayBuildPayManage.Instance.testAnswer = "Fail";
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>How often the log holds the text.</summary>
	protected int Logged(string text)
	{
		return log.ToString().Split(new[] { text }, StringSplitOptions.None).Length - 1;
	}

	protected static GameObject Active(string name)
	{
		return Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	protected static int Count(PlayerData.ItemType type)
	{
		return PlayerData.Instance.GetItemNum(type);
	}
}
