// The start: does what the Unity player does for this game. It loads scene 0, runs the frame loop
// and turns the typed commands on standard input into input for the game.
using System;
using System.IO;
using com.belvazo;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Path.GetTempPath(), "game-data");
        int? seed = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
            else if (args[i] == "--experiment")
            {
                string[] pair = args[i + 1].Split('=');
                Unity3dUtil.ExperimentValues[pair[0]] = long.Parse(pair[1]);
            }
        }
        GameHost.Start(Path.GetFullPath(data), seed);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!GameHost.Execute(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
            }
        }
        return 0;
    }
}
