/*
 * Plays whole hands on dealt tables and checks dealing, showdown, payout, button movement,
 * computer decisions, the three-hand demo limit and a win by holding every chip. Tests use
 * Table.Deal for a fresh table at the player's first turn and Table.PlayUntil to answer turns with
 * Check, Call or Continue? until a wanted screen appears. Table.Dealer and Table.Seat read or
 * change dealer and player state directly. Assertions about earlier events search Output, the
 * whole printed log, and those about the present search Screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

namespace Poker.Tests
{
	public class HandTests
	{
		[Fact]
		public void AHandDealsTheFlopTurnAndRiverShowsDownPaysTheWinnerAndMovesTheButton()
		{
			// With seed 3 the dealer button starts at Seat5.
			Session session = Table.Deal(3);
			Assert.Contains("DealerButton @ Seat5/DealerButton", session.Screen);

			Table.PlayUntil(session, screen => screen.Contains("CommunityCard_0"));
			// The flop burns one card, then lays community cards 0 to 2.
			Assert.Contains("@ CardLocations/BurnCard_0", session.Screen);
			Assert.Equal(3, Table.Count(session.Screen, "@ CardLocations/CommunityCard_[0-2]"));

			Table.PlayUntil(session, screen => screen.Contains("CommunityCard_4"));
			// By the river three cards are burned and all five community cards are out.
			Assert.Equal(3, Table.Count(session.Screen, "@ CardLocations/BurnCard_[0-2]"));
			Assert.Equal(5, Table.Count(session.Screen, "@ CardLocations/CommunityCard_[0-4]"));

			Table.PlayUntil(session, screen => screen.Contains("Button: Continue?"));
			// Every player still in must get a showdown label, final or eliminated, naming the
			// hand they have.
			foreach (PokerPlayer shown in Table.Dealer.GetJoinedPlayers().Select(p => p.GetComponent<PokerPlayer>()).Where(p => !p.HasFolded))
			{
				Assert.Matches("Label: " + shown.Name + " (final|eliminated)[^\n]*, has ", session.Screen);
			}
			// 3000 is the four starting stacks of $750, so the pot has been paid out in full.
			Assert.Contains(" wins with ", session.Screen);
			// Every chip the pot held went back to a player.
			Assert.Equal(3000, Table.TotalScore());

			session.Type("Continue?");
			session.Run();
			// Continue? starts the next hand, moving the button from Seat5 to Seat2; only the log
			// after the last Continue? is searched for Kate's small blind.
			Assert.Contains("DealerButton @ Seat2/DealerButton", session.Screen);
			Assert.Contains("Label: Kate posts $5 small blind bet", session.Output.ToString().Split("Continue?").Last());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ComputerPlayersEachDecideAndTheDealerProcessesIt()
		{
			Session session = Table.Deal(1);
			session.Type("Call");
			session.Run();

			// Alice, Jack and Kate act after the player, each decision recorded and announced.
			Assert.Equal(new[] { "Player", "Alice", "Jack", "Kate" }, Table.Dealer.HistoryPlayerName.Take(4));
			// Exactly four decisions: the player's Call and one each from the three computer
			// players.
			Assert.Equal(4, Table.Dealer.HistoryPlayDecision.Count);
			foreach (string name in new[] { "Alice", "Jack", "Kate" })
			{
				Assert.Matches("Label: " + name + " (calls|folds|checks|raises|opens|is all-in)", session.Output.ToString());
			}
			// The game is back at a turn where Call is offered.
			Assert.Contains(": Call |", session.Screen);

			// A pocket pair of two suits makes a computer player raise before the flop.
			session = Table.Deal(2);
			// Alice's pocket cards are rewritten in place before her turn, making a pair of equal
			// rank in clubs and diamonds.
			List<PlayCard> pocket = Table.Seat("Alice").GetPocketCards();
			pocket[0].CardSuit = PlayCard.Suit.SUIT_C;
			pocket[1].CardSuit = PlayCard.Suit.SUIT_D;
			pocket[1].CardRank = pocket[0].CardRank;
			session.Type("Call");
			session.Run();
			Assert.Contains("Label: Alice raises", session.Output.ToString());
		}

		[Fact]
		public void TheFreeEditionEndsAfterTheThirdHandAndANewGameDealsAFreshTable()
		{
			Session session = Table.Deal(1);
			PokerDealerController dealer = Table.Dealer;
			// The count of objects printed on no marker is kept, to show later that the same table
			// is on screen.
			string unplaced = Regex.Match(session.Screen, @"\(\d+ more on no marker\)").Value;
			Table.PlayUntil(session, screen => screen.Contains("Button: New Game"));
			string log = session.Output.ToString();
			int demo = log.IndexOf("Dealer: End of demo");
			Assert.True(demo > 0);
			// Only the log before the demo message is counted, so it must hold exactly three
			// hands' small blinds; Game Over must follow the message.
			Assert.Equal(3, Table.Count(log.Substring(0, demo), "posts \\$5 small blind bet"));
			Assert.True(log.IndexOf("Box: Game Over", demo) > demo);

			session.Type("New Game", "Start Game");
			session.Run();
			// The new game posts Jack's $5 blind again, while Player and Alice start at $750.
			Assert.Contains("Label: Jack: $745", session.Screen);
			Assert.Contains("Label: Player: $750", session.Screen);
			Assert.Contains("Label: Alice: $750", session.Screen);
			// The same dealer and cards: the table is reused, not built again.
			Assert.Same(dealer, Table.Dealer);
			Assert.Contains(unplaced, session.Screen);
		}

		[Fact]
		public void ThePlayerHoldingEveryChipWins()
		{
			Session session = Table.Deal(1);
			foreach (string name in new[] { "Jack", "Kate", "Alice" })
			{
				// With the other three stacks set to zero, one Call must lead to You Win! and then
				// Game Over.
				Table.Seat(name).Score = 0;
			}
			session.Type("Call");
			session.Run();

			string log = session.Output.ToString();
			int win = log.IndexOf("Box: You Win!");
			Assert.True(win > 0);
			Assert.True(log.IndexOf("Box: Game Over", win) > win);
			Assert.Contains("Button: New Game", session.Screen);
		}
	}
}
