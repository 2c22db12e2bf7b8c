using System;
using System.Linq;
using Host;
using Xunit;
using Decision = PokerPlayer.PokerPlayDecision;

namespace Poker.Tests
{
	public class BettingTests
	{
		static void StepUntil(Session session, Func<bool> done)
		{
			for (int step = 0; step < 20000 && !done(); step++)
			{
				session.Step();
			}
			Assert.True(done());
		}

		/// <summary>
		/// The dealer is about to read the decision of the player whose turn it is in this round.
		/// </summary>
		static bool Deciding(uint round)
		{
			return Table.Dealer.BettingRoundNumber == round &&
				PokerDealerController.CurrentPokerDealerControllerState == PokerDealerController.PokerDealerControllerState.BettingRoundActionRequestProcess;
		}

		/// <summary>
		/// The computer player whose turn it is decides as told, and the dealer takes it.
		/// </summary>
		static void Decide(Session session, string name, Decision decision)
		{
			StepUntil(session, () => Deciding(2));
			Table.Seat(name).CurrentBettingDecision = decision;
			Table.Seat(name).CurrentRaiseAmount = 20;
			session.Step();
			Assert.Equal(name, Table.Dealer.HistoryPlayerName.Last());
		}

		[Fact]
		public void TheBettorIsPaidThePotAfterCheckRaiseFoldFoldFold()
		{
			Session session = Table.Deal(1);
			PokerPlayer player = Table.Seat("Player");
			int calledAt = -1;
			StepUntil(session, () =>
			{
				// The player calls each bet before the flop, once a turn.
				if (!player.CurrentDecisionCompleted && calledAt != Table.Dealer.HistoryPlayDecision.Count)
				{
					calledAt = Table.Dealer.HistoryPlayDecision.Count;
					session.Type("Call");
				}
				return Deciding(2);
			});

			Decide(session, "Jack", Decision.PokerPlayCheck);
			Decide(session, "Kate", Decision.PokerPlayRaise);
			session.Type("Fold");
			StepUntil(session, () => player.HasFolded);
			Decide(session, "Alice", Decision.PokerPlayFold);
			Decide(session, "Jack", Decision.PokerPlayFold);

			Table.PlayUntil(session, screen => screen.Contains("Button: Continue?"));
			Assert.Contains("Label: Kate wins", session.Screen);
			Assert.Equal(3000, Table.TotalScore());
		}
	}
}
