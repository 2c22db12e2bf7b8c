using Host;
using UnityEngine;
using Xunit;

namespace Poker.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartGameSeatsFourPlayersPostsTheBlindsAndDealsTwoCardsEach()
		{
			Session session = Table.Start(1, "New Game", "Start Game");

			Assert.Contains("Label: Jack: $745", session.Screen);
			Assert.Contains("Label: Kate: $740", session.Screen);
			Assert.Contains("Label: Player: $750", session.Screen);
			Assert.Contains("Label: Alice: $750", session.Screen);
			Assert.Contains("Label: Total Pot: $15", session.Screen);
			for (int seat = 2; seat <= 5; seat++)
			{
				Assert.Equal(2, Table.Count(session.Screen, "@ CardLocations/Seat" + seat + "FaceUp_[01]"));
			}
			Assert.Contains("Grid: Call | Fold | All In | Raise", session.Screen);
			Assert.Empty(Engine.Errors);
		}
	}
}
