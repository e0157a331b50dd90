using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh in a temp data folder and drives it with the player's own commands.
public abstract class PlayTest : IDisposable
{
	protected readonly Player player = new Player();
	readonly StringWriter output = new StringWriter();
	readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected PlayTest()
	{
		Host.Reset();
		Host.Out = output;
		Host.DataPath = data;
	}

	// Runs player commands, one a line, and returns what they printed.
	protected string Play(string commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n')) player.Command(line);
		return output.ToString().Substring(from);
	}

	protected static string[] Lines(string said) { return said.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray(); }

	protected string Pictures { get { return Path.Combine(data, "Pictures"); } }

	public void Dispose()
	{
		Host.Out = Console.Out;
		if (Directory.Exists(data)) Directory.Delete(data, true);
		Assert.Equal(0, Host.Errors);
	}
}
