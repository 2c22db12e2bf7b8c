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
		public static Session Start(int seed, params string[] commands)
		{
			Session session = new Session(1, seed);
			session.Type(commands);
			session.Run();
			return session;
		}

		public static PokerDealerController Dealer
		{
			get { return GameObject.Find("PokerDealer(Clone)").GetComponent<PokerDealerController>(); }
		}

		public static PokerPlayer Seat(string name)
		{
			return Dealer.GetJoinedPlayers().Select(p => p.GetComponent<PokerPlayer>()).First(p => p.Name == name);
		}

		public static int Count(string screen, string pattern)
		{
			return Regex.Matches(screen, pattern).Count;
		}
	}
}
