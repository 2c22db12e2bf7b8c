/*
 * Checks the start of the game: the intro loading the poker room, the main menu, the setup page's
 * speed and controls choices, and the first deal. Sessions begin on scene 0, or on scene 1 through
 * Table.Start and Table.Deal. Timing is read with Table.FirstShown, which returns the simulated
 * time printed before a text first appears in the log.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Poker.Tests
{
	public class StartTests
	{
		[Fact]
		public void IntroLoadsThePokerRoomAfterThreeSeconds()
		{
			// Scene 0 with seed 1, the intro scene.
			Session session = new Session(0, 1, new StringWriter());
			session.Run();

			Assert.Equal(1, Engine.Scene);
			// Allows up to 0.1 s past the three seconds.
			Assert.InRange(Table.FirstShown(session, "scene 1"), 3.0f, 3.1f);
		}

		[Fact]
		public void MainMenuOpensTheSetupPageAndExitGameQuits()
		{
			Session session = Table.Start(1, "New Game");
			Assert.Contains("Button: Start Game", session.Screen);
			Assert.DoesNotContain("Button: New Game", session.Screen);

			session = Table.Start(1, "Exit Game");
			Assert.True(session.Quit);
		}

		[Fact]
		public void SetupPageLabelsTheChoiceAndHandsTheSpeedAndControlsToTheTable()
		{
			Session session = Table.Start(1, "New Game", "Fast", "Bottom Controls");
			// The chosen option of each toolbar is printed in brackets.
			Assert.Contains("Toolbar: Normal | [Fast] | Very Fast", session.Screen);
			Assert.Contains("Toolbar: Side Controls | [Bottom Controls]", session.Screen);
			Assert.Contains("Label: The speed is set to fast (Bottom Controls)", session.Screen);

			session.Type("Start Game");
			session.Run();

			// Fast: the shuffle takes four of the dealer's 0.53 s delays before the small blind.
			float shuffle = Table.FirstShown(session, "small blind bet") - Table.FirstShown(session, "Dealer: shuffling...");
			// Four delays of 0.53 s make 2.12 s, inside 2.1 to 2.25 s.
			Assert.InRange(shuffle, 2.1f, 2.25f);
			// Bottom Controls lays the actions out as a Toolbar; Table.Deal's Side Controls gives
			// a Grid, as checked at the end of the next test.
			Assert.Contains("Toolbar: Call | Fold | All In | Raise", session.Screen);
		}

		[Fact]
		public void StartGameSeatsFourPlayersPostsTheBlindsAndDealsTwoCardsEach()
		{
			Session session = Table.Deal(1);

			// Jack has posted the $5 small blind and Kate the $10 big blind, making the $15 pot.
			Assert.Contains("Label: Jack: $745", session.Screen);
			Assert.Contains("Label: Kate: $740", session.Screen);
			Assert.Contains("Label: Player: $750", session.Screen);
			Assert.Contains("Label: Alice: $750", session.Screen);
			Assert.Contains("Label: Total Pot: $15", session.Screen);
			// Seats 2 to 5 are the four players, each with face-up card spots 0 and 1.
			for (int seat = 2; seat <= 5; seat++)
			{
				Assert.Equal(2, Table.Count(session.Screen, "@ CardLocations/Seat" + seat + "FaceUp_[01]"));
			}
			Assert.Contains("Grid: Call | Fold | All In | Raise", session.Screen);
			Assert.Empty(Engine.Errors);
		}
	}
}
