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
		static void Decide(Session session, string name, Decision decision, uint round = 2)
		{
			StepUntil(session, () => Deciding(round));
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

		[Fact]
		public void ABlindIsRefundedOnceToAPosterStillIn()
		{
			// The small blind folds before the flop and loses it.
			Session session = Table.Deal(1);
			session.Type("Call");
			StepUntil(session, () => Table.Dealer.HistoryPlayerName.LastOrDefault() == "Player");
			Decide(session, "Alice", Decision.PokerPlayCall, 1);
			Decide(session, "Jack", Decision.PokerPlayFold, 1);
			Decide(session, "Kate", Decision.PokerPlayCall, 1);
			Assert.Equal(745, Table.Seat("Jack").Score);

			// A raise makes the small blind act again.
			session = Table.Deal(1);
			for (int turn = 0; turn < 2; turn++)
			{
				session.Type("Call");
				StepUntil(session, () => Table.Dealer.HistoryPlayerName.LastOrDefault() == "Player");
				Decide(session, "Alice", Decision.PokerPlayCall, 1);
				Decide(session, "Jack", Decision.PokerPlayCall, 1);
				if (turn == 0)
				{
					Decide(session, "Kate", Decision.PokerPlayRaise, 1);
				}
			}

			// The small blind has paid the big blind and the raise, and no chip was made.
			Assert.Equal(720, Table.Seat("Jack").Score);
			Assert.Equal(3000, Table.TotalScore() + Table.Dealer.CurrentPotAmount);
		}
	}
}
