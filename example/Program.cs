// Starts the game as Unity would: level 0, then one typed command a line until quit or the end of input.
using System;
using UnityEngine;

Host.Start("playerprefs.json");
string line;
while ((line = Console.ReadLine()) != null && Host.Run(line)) { }
PlayerPrefs.Save();
