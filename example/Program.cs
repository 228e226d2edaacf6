using System;

/// <summary>
/// The program's start: builds the scene, runs Awake and Start, then reads one command a line
/// from standard input until "quit" or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneBuilder.Build();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(Commands.Run(line));
        }
    }
}
