// Starts the game: `dotnet run --project Host -- [--data DIR] [--seed N]`, then one command a line on standard input.
using System;

public static class Program {
    public static int Main(string[] args) {
        string data = "data";
        int seed = 1;
        for (int i = 0; i + 1 < args.Length; i += 2) {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
        }
        GameHost.Boot(data, seed);
        string line;
        while ((line = Console.ReadLine()) != null && GameHost.Run(line)) {
        }
        GameHost.End();
        return 0;
    }
}
