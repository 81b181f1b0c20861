// Starts the game and plays the commands read from standard input, one a line: a handler's name taps
// its button, "back" holds Escape for a frame, "shake" tilts the phone, "wait SECONDS" runs that long.
using System;
using UnityEngine;

var player = new Player();
Console.Write(player.Show());
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
	if (line.Trim().Length == 0)
		continue;
	if (!player.Run(line))
		Console.WriteLine("nothing here for '" + line.Trim() + "'");
	Console.Write(player.Show());
}
