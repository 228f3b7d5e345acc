using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example afresh on "mainmenu" and types commands into it as its start does.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Game.Start();
	}

	protected string Output => output.ToString();

	protected int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;

	protected static void Type(params string[] lines)
	{
		foreach (string line in lines) {
			Game.Do(line);
		}
	}

	protected static bool Active(string name) => GameObject.Find(name) != null;

	protected static string Hud(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
