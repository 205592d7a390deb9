// The start: plays the engine's part for one scene, reading commands from standard input.
// dotnet run --project Player -- SCENE [--seed N] [--build NAME] [--online]
using System;

public static class Program
{
	public static int Main (string[] args)
	{
		if (args.Length == 0) {
			Console.Error.WriteLine ("usage: Player SCENE [--seed N] [--build NAME] [--online]\nscenes: " + string.Join (", ", Scenes.Names ()));
			return 2;
		}
		PlayerRunner.Options options = new PlayerRunner.Options { Scene = args [0] };
		for (int i = 1; i < args.Length; i++) {
			if (args [i] == "--seed") options.Seed = int.Parse (args [++i]);
			else if (args [i] == "--build") options.Build = args [++i];
			else if (args [i] == "--online") options.Online = true;
			else { Console.Error.WriteLine ("unknown option " + args [i]); return 2; }
		}
		PlayerRunner runner = PlayerRunner.Start (options);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.TrimStart ().StartsWith ("#")) continue;
			Console.WriteLine ("> " + line.Trim ());
			try {
				runner.Do (line);
			} catch (FormatException e) {
				Console.WriteLine ("bad command: " + e.Message);
			}
		}
		runner.Stop ();
		return 0;
	}
}
