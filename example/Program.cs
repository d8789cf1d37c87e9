using System;

/// <summary>
/// The start: builds the scenes, loads SPLASH and plays typed commands, one a line, until the end
/// of the input or quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Commands.Boot();
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line))
		{
		}
	}
}
