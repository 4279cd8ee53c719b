using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the game and plays standard input a line at a time; see README.md.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene_Builder.start();
		// The first frame runs every Start, as Unity does before the player can act
		Engine.Frame();
		string Line;
		while ((Line = Console.ReadLine()) != null)
		{
			string Output = Player_Input.run(Line);
			if (Output != "")
			{
				Console.WriteLine(Output);
			}
		}
	}
}
