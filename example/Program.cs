// The example host: starts one script on a GameObject and runs one frame per line of standard input
// (a button's label clicks it, "Name=value" sets an input or device value, several settings are separated
// by ';', an empty line just runs a frame).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	private static readonly Dictionary<string, string> SCENES = new Dictionary<string, string>
	{
		{ "MainTestScene", "TestManager" },
		{ "FacebookTestScene", "TestManagerFacebook" },
		{ "DolbyTestScene", "TestManagerDolby" },
	};

	public static void Main(string[] aArgs)
	{
		Run(aArgs[0], Console.In, Console.Out);
	}

	public static void Run(string aScript, TextReader aInput, TextWriter aOutput)
	{
		Engine.SceneLoader = aScene =>
		{
			string script;
			if (SCENES.TryGetValue(aScene, out script))
				Start(script);
			else
				aOutput.WriteLine("Scene " + aScene + " has no script in the project: loaded empty.");
		};
		carBase car = Start(aScript) as carBase;
		string line;
		while (!Engine.QuitRequested && (line = aInput.ReadLine()) != null)
		{
			foreach (string part in line.Split(';'))
			{
				string[] setting = part.Split('=');
				if (setting.Length == 2 && car != null && setting[0] == "Steering")
					Engine.Later(() => car.Steering.SetSteering(float.Parse(setting[1], System.Globalization.CultureInfo.InvariantCulture)));
				else if (setting.Length == 2)
					Engine.Set(setting[0].Trim(), setting[1].Trim());
				else if (part.Trim().Length > 0)
					Engine.Click = part.Trim();
			}
			Engine.Frame();
			Engine.Logged.ForEach(aOutput.WriteLine);
			Engine.Logged.Clear();
			Engine.Drawn.ForEach(aOutput.WriteLine);
			if (car != null && car.Steering != null)
				aOutput.WriteLine("Steering: " + car.Steering.SteerValue.ToString("G7", System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	private static Component Start(string aScript)
	{
		return new GameObject(aScript).AddComponent(Type.GetType(aScript + ", Games", true));
	}
}
