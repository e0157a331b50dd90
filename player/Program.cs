using System;
using UnityEngine;

// dotnet run --project player [SCENE]: starts at Policy (the first scene) or at the scene named, then reads commands.
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		if (!string.IsNullOrEmpty(data)) Host.DataPath = data;
		Player player = new Player();
		if (!player.Load(args.Length > 0 ? args[0] : "Policy")) return 1;
		player.Run(Console.In);
		return 0;
	}
}
