using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh player with its own PlayerPrefs file.</summary>
public abstract class EngineTest : IDisposable
{
	protected readonly string m_prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

	protected EngineTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", m_prefs);
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(m_prefs);
	}

	protected static string RunExample(string aScript, params string[] aLines)
	{
		StringWriter output = new StringWriter();
		Program.Run(aScript, new StringReader(string.Join("\n", aLines) + "\n"), output);
		return output.ToString();
	}

	protected static void Frames(int aCount)
	{
		for (int i = 0; i < aCount; i++)
			Engine.Frame();
	}

	protected static bool Logged(string aText)
	{
		return Engine.Logged.Any(l => l.Contains(aText));
	}

	/// <summary>Asserts that each text is logged, after the one before it.</summary>
	protected static void LoggedInOrder(params string[] aTexts)
	{
		InOrder(Engine.Logged, aTexts);
	}

	/// <summary>Asserts that each text stands in a line after the one before it.</summary>
	protected static void InOrder(IList<string> aLines, params string[] aTexts)
	{
		int line = 0;
		foreach (string text in aTexts)
		{
			while (line < aLines.Count && !aLines[line].Contains(text))
				line++;
			Assert.True(line++ < aLines.Count, "not in order: " + text + "\n" + string.Join("\n", aLines));
		}
	}
}
