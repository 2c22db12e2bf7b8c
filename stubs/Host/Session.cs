// Stand-in for the Unity editor's play mode: one run of the game from a scene, stepping the
// engine, printing the screen whenever it changes, and telling when the game waits on the player.
using System.IO;
using UnityEngine;

namespace Host
{
	public class Session
	{
		/// <summary>
		/// Steps without a change to the screen (30 s at full speed) after which the game is taken
		/// to be waiting on the player.
		/// </summary>
		public const int IdleSteps = 1500;

		int _idle;

		public Session(int scene, int seed, TextWriter output = null)
		{
			Output = output ?? TextWriter.Null;
			Engine.Reset();
			UnityEngine.Random.InitState(seed);
			Scenes.Register();
			Engine.LoadScene(scene);
		}

		public TextWriter Output { get; private set; }
		public string Screen { get; private set; }

		public bool Quit
		{
			get { return Engine.QuitRequested; }
		}

		/// <summary>
		/// The screen has not changed for IdleSteps and no command is left.
		/// </summary>
		public bool Waiting
		{
			get { return _idle >= IdleSteps && Engine.PendingCommand == null; }
		}

		public void Type(params string[] commands)
		{
			foreach (string command in commands)
			{
				if (command.Trim().Length > 0)
				{
					Engine.Type(command);
				}
			}
		}

		/// <summary>
		/// One frame; a command taken restarts the wait, and a command still pending once the game
		/// waits on the player is dropped.
		/// </summary>
		public void Step()
		{
			int pending = Engine.PendingCount;
			Engine.Step();
			string screen = Engine.ScreenText();
			if (screen != Screen)
			{
				Screen = screen;
				_idle = 0;
				Output.Write("--- " + Engine.RealTime.ToString("0.00") + " s, scene " + Engine.Scene + " ---\n" + (screen.Length > 0 ? screen : "(blank)\n"));
			}
			else if (Engine.PendingCount < pending)
			{
				_idle = 0;
			}
			else if (++_idle >= IdleSteps && Engine.PendingCommand != null)
			{
				Output.Write("(nothing on screen matches \"" + Engine.PendingCommand + "\")\n");
				Engine.DropCommand();
			}
			Output.Flush();
		}

		/// <summary>
		/// Steps until the game waits on the player or quits.
		/// </summary>
		public void Run()
		{
			while (!Quit && !Waiting)
			{
				Step();
			}
		}
	}
}
