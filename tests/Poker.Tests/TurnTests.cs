/*
 * Drives the player's own turn on a dealt table: the raise amount buttons, then Raise, Call, Fold,
 * Check and Open. Stacks and pot are checked against the starting $750 and the $15 of blinds. Each
 * test types button names, runs the session and reads the screen and the logged Output.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Poker.Tests
{
	public class TurnTests
	{
		[Fact]
		public void RaiseButtonsMoveTheAmountInFiveDollarStepsAndTheRaiseIsPaid()
		{
			Session session = Table.Deal(1);
			// The amount starts at the $10 big blind to match.
			Assert.Contains("Label: Raise: $10", session.Screen);

			// From $10, plus, plus and minus give $15, $20, then $15.
			session.Type("Raise (+)", "Raise (+)", "Raise (-)");
			session.Run();
			Assert.Contains("Label: Raise: $15", session.Screen);

			// The amount never drops below the bet to match ($10).
			session.Type("Raise (-)", "Raise (-)");
			session.Run();
			Assert.Contains("Label: Raise: $10", session.Screen);

			// One plus from $10 makes the $15 raise.
			session.Type("Raise (+)", "Raise");
			session.Run();
			Assert.Contains("Player raises bet by $15", session.Output.ToString());
			// The big blind owed ($10) plus the raise ($15) go into the $15 pot.
			Assert.Equal(725, Table.Seat("Player").Score);
			// The player pays $25, leaving 750 − 25 = 725, and the pot grows from $15 to $40.
			Assert.Contains("Label: Total Pot: $40", session.Output.ToString());
		}

		[Fact]
		public void CallPaysWhatIsOwedAndFoldPaysNothing()
		{
			Session session = Table.Deal(1);
			session.Type("Call");
			session.Run();
			Assert.Contains("Label: Player calls", session.Output.ToString());
			// Call pays the $10 owed: the pot goes from $15 to $25 and the stack from $750 to
			// $740.
			Assert.Contains("Label: Total Pot: $25", session.Output.ToString());
			Assert.Equal(740, Table.Seat("Player").Score);

			session = Table.Deal(1);
			session.Type("Fold");
			session.Run();
			Assert.Contains("Label: Player folds", session.Output.ToString());
			Assert.True(Table.Seat("Player").HasFolded);
			// Folding takes nothing from the $750 stack.
			Assert.Equal(750, Table.Seat("Player").Score);
		}

		[Fact]
		public void WithNoBetToMatchThePlayerChecksOrOpens()
		{
			Session session = Table.Deal(1);
			// Calls carry play past the first round until a turn with nothing to match offers
			// Check.
			Table.PlayUntil(session, screen => screen.Contains(": Check |"));
			// With no bet, Check and Open replace Call and Fold, and the amount starts at $5.
			Assert.Contains("Grid: Check | All In | Open", session.Screen);
			Assert.Contains("Label: Raise: $5", session.Screen);

			session.Type("Check");
			session.Run();
			Assert.Contains("Label: Player checks", session.Output.ToString());

			Table.PlayUntil(session, screen => screen.Contains(": Check |"));
			float score = Table.Seat("Player").Score;
			session.Type("Open");
			session.Run();
			Assert.Contains("Player opens bet with $5", session.Output.ToString());
			// Open takes its $5 from whatever stack the player holds at that point.
			Assert.Equal(score - 5, Table.Seat("Player").Score);
		}
	}
}
