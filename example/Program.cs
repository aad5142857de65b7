using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene, runs its frames, passes typed commands to the game
/// (one a line: frames N, wait S, click X Y, key escape, screen) and prints what the screen shows.
/// </summary>
class Program
{
	const float FRAME_TIME = 1f / 60f;
	
	static void Main()
	{
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Scene.Load();
		Run(1);
		string line;
		while(!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
			{
				continue;
			}
			if(words[0] == "frames")
			{
				Run(int.Parse(words[1]));
			}else if(words[0] == "wait")
			{
				Run((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FRAME_TIME));
			}else if(words[0] == "click")
			{
				Engine.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				Run(1);
			}else if(line.Trim() == "key escape")
			{
				Engine.Key(KeyCode.Escape);
				Run(1);
			}else if(words[0] == "screen")
			{
				foreach(KeyValuePair<string, Rect> drawn in Engine.Drawn)
				{
					Console.WriteLine(drawn.Key + " " + drawn.Value);
				}
			}else{
				Console.WriteLine("unknown command: " + line);
			}
		}
		if(Engine.Quitting)
		{
			Console.WriteLine("The game quit.");
		}
		Engine.Clear();
	}
	
	static void Run(int frames)
	{
		for(int i = 0; i < frames && !Engine.Quitting; i++)
		{
			Engine.Frame(FRAME_TIME);
		}
	}
}
