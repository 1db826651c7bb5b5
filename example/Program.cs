using System;

/// <summary>
/// Reads one command a line from standard input until its end or until the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int seedIndex = Array.IndexOf(args, "--seed");
        int? seed = seedIndex >= 0 && seedIndex + 1 < args.Length ? int.Parse(args[seedIndex + 1]) : null;
        var host = new Host(seed);
        string line;
        while (!host.HasQuit && (line = Console.ReadLine()) != null)
        {
            try
            {
                host.Execute(line, Console.Out);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }
}
