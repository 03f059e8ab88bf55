using System;

/// <summary>
/// Loads the main menu, then plays one typed line at a time until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line);
			try
			{
				Game.Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot play this line: " + e.Message);
			}
		}
	}
}
