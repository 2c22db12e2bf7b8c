using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time, as Unity does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Poker.Tests
{
	/// <summary>
	/// Starts the game as the host does, with a fixed seed, and reads the table it builds.
	/// </summary>
	static class Table
	{
		/// <summary>
		/// Scene 1 with the commands typed, run until the game waits on the player.
		/// </summary>
		public static Session Start(int seed, params string[] commands)
		{
			Session session = new Session(1, seed, new StringWriter());
			session.Type(commands);
			session.Run();
			return session;
		}

		/// <summary>
		/// A table at very fast speed with side controls, run to the player's first turn.
		/// </summary>
		public static Session Deal(int seed)
		{
			return Start(seed, "New Game", "Very Fast", "Side Controls", "Start Game");
		}

		/// <summary>
		/// Answers every turn with Check or Call and every new round with Continue?, until the
		/// screen shows what is wanted.
		/// </summary>
		public static void PlayUntil(Session session, Func<string, bool> wanted)
		{
			session.Run();
			for (int turn = 0; turn < 100 && !wanted(session.Screen); turn++)
			{
				if (session.Screen.Contains(": Check |"))
				{
					session.Type("Check");
				}
				else if (session.Screen.Contains(": Call |"))
				{
					session.Type("Call");
				}
				else if (session.Screen.Contains("Button: Continue?"))
				{
					session.Type("Continue?");
				}
				else
				{
					break;
				}
				session.Run();
			}
			Assert.True(wanted(session.Screen), session.Screen);
		}

		public static PokerDealerController Dealer
		{
			get { return GameObject.Find("PokerDealer(Clone)").GetComponent<PokerDealerController>(); }
		}

		public static PokerPlayer Seat(string name)
		{
			return Dealer.GetJoinedPlayers().Select(p => p.GetComponent<PokerPlayer>()).First(p => p.Name == name);
		}

		public static float TotalScore()
		{
			return Dealer.GetJoinedPlayers().Sum(p => p.GetComponent<PokerPlayer>().Score);
		}

		public static int Count(string screen, string pattern)
		{
			return Regex.Matches(screen, pattern).Count;
		}

		/// <summary>
		/// The simulated time of the first screen printed that holds text.
		/// </summary>
		public static float FirstShown(Session session, string text)
		{
			string log = session.Output.ToString();
			int at = log.IndexOf(text, StringComparison.Ordinal);
			Assert.True(at >= 0, text);
			Match time = Regex.Matches(log.Substring(0, at), @"--- ([0-9.]+) s").Last();
			return float.Parse(time.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
