/*
 * Drives a dealt table through its controls (options menu, pause, camera switching and exit) and
 * loads the level scene, checking each by the text the session prints and by dealer and game
 * state. Each test builds its own session with Table.Deal or a Session on scene 2, types button or
 * input names, then runs it.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityGame;
using Xunit;

namespace Poker.Tests
{
	public class ControlsTests
	{
		[Fact]
		public void OptionsMenuShowsItsExitButtonAndCancelHidesIt()
		{
			Session session = Table.Deal(1);
			session.Type("Options Menu");
			session.Run();
			// Exit must be on the line just before Cancel; [^\n]* lets the Exit label carry more
			// text on its own line.
			Assert.Matches("Button: Exit [^\n]*\nButton: Cancel\n", session.Screen);

			session.Type("Cancel");
			session.Run();
			Assert.DoesNotContain("Button: Cancel", session.Screen);
			// The trailing space ties this to the Exit button matched above, whatever text
			// followed it.
			Assert.DoesNotMatch("Button: Exit ", session.Screen);
			Assert.False(session.Quit);
		}

		[Fact]
		public void PauseStopsTheTableUntilPausedAgain()
		{
			Session session = Table.Deal(1);
			session.Type("Call", "Pause");
			session.Run();
			Assert.Contains("Box: Paused", session.Screen);
			// The decision count and dealer state are taken while paused; 3000 steps must leave
			// both unchanged, so no turn advanced.
			int decisions = Table.Dealer.HistoryPlayDecision.Count;
			PokerDealerController.PokerDealerControllerState state = PokerDealerController.CurrentPokerDealerControllerState;
			for (int i = 0; i < 3000; i++)
			{
				session.Step();
			}
			Assert.Equal(decisions, Table.Dealer.HistoryPlayDecision.Count);
			Assert.Equal(state, PokerDealerController.CurrentPokerDealerControllerState);

			session.Type("Pause");
			session.Run();
			Assert.DoesNotContain("Box: Paused", session.Screen);
			// Resuming must let the dealer record at least one more decision.
			Assert.True(Table.Dealer.HistoryPlayDecision.Count > decisions);
		}

		[Fact]
		public void Fire2MovesTheCameraToTheNextTableViewAndExitQuits()
		{
			Session session = Table.Deal(1);
			// The screen prints each object with its location, so the camera's parent names the
			// current table view.
			Assert.Contains("Main Camera (camera) @ CameraTransforms/CameraToggle1", session.Screen);

			session.Type("Fire2");
			session.Run();
			Assert.Contains("Main Camera (camera) @ CameraTransforms/Camera2", session.Screen);

			session.Type("Exit");
			session.Run();
			Assert.True(session.Quit);
		}

		[Fact]
		public void LevelSceneSpawnsThePlayerAndTheComputerPlayerOnceAndStaysInLevel1()
		{
			// Scene 2 with seed 1, run directly rather than through Table.Start's scene 1.
			Session session = new Session(2, 1, new StringWriter());
			session.Run();

			Assert.Equal(Game.GameState.Level1, Game.CurrentGameState);
			// Count takes a regex, so the parentheses are escaped; a count of exactly one shows
			// nothing spawned twice.
			Assert.Equal(1, Table.Count(session.Screen, "Player\\(Clone\\) @ Paths/PlayerStart"));
			Assert.Equal(1, Table.Count(session.Screen, "PlayerCircle\\(Clone\\) @ Paths/PlayerStart"));
			Assert.Equal(1, Table.Count(session.Screen, "NPCT1\\(Clone\\) @ AIPaths/AIPath"));
		}
	}
}
