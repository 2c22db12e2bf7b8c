// The start: stands in for the Unity editor running the game. Options --scene N (build index,
// 0 the intro) and --seed N. Reads standard input a line at a time as typed commands, prints the
// screen as text whenever it changes, and exits with 0 at the end of input or on Application.Quit.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int scene = 0;
			int seed = Environment.TickCount;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--scene")
				{
					scene = int.Parse(args[i + 1]);
				}
				else if (args[i] == "--seed")
				{
					seed = int.Parse(args[i + 1]);
				}
			}

			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					lines.Add(line);
				}
				lines.CompleteAdding();
			});
			reader.IsBackground = true;
			reader.Start();

			Session session = new Session(scene, seed, Console.Out);
			while (!session.Quit)
			{
				string line;
				while (lines.TryTake(out line))
				{
					session.Type(line);
				}
				if (session.Waiting)
				{
					if (!lines.TryTake(out line, Timeout.Infinite))
					{
						return 0;
					}
					session.Type(line);
				}
				session.Step();
			}
			return 0;
		}
	}
}
