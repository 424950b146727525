// Host entry point: `dotnet run --project host -- [SCENE]` starts the player on SCENE (default:
// scene 0, Home) and reads typed commands from standard input (see README.md).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Player.Start(args.Length > 0 ? args[0] : "0", Path.Combine(AppContext.BaseDirectory, "persistent"));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Player.Run(line);
	}
}
