using System;

/// <summary>
/// The host's part that Unity plays for the game: loads its scenes, runs its frames, and reads a
/// player's input, one command a line, from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}
