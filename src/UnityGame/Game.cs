/*
 * Global game status shared through static members: the current GameState plus the InsertCoin,
 * Pause and InGame flags. Any code can read or write these, and no transition is checked.
 */
using UnityEngine;

namespace UnityGame
{
	public static class Game
	{
		//Game States!
		public enum GameState
		{
			//These 2 must be first and second
			Boot,
			Intro,
			MainMenu,
			MainMenuNewGame,
			MainMenuLoadGame,
			MainMenuSetup,
			MainMenuSetupGraphics,
			MainMenuSetupPhysics,
			MainMenuSetupAudio,
			PokerLevelStart,
			PokerLevel,
			PokerLevelEnd,
			Level1CutSceneIStart,
			Level1CutsceneI,
			Level1CutsceneIEnd,
			Level1Start,
			Level1,
			Level1End,
			GameOverStart,
			GameOver,
			GameOverEnd
		};
		
		public static bool InsertCoin;
		public static bool Pause;
		public static bool InGame;
		
		/// <summary>
		/// Until assigned, this holds Boot, the enum member with value 0.
		/// </summary>
		private static GameState _currentGameState;
		public static GameState CurrentGameState
		{
			get{ return _currentGameState; }
			set{ _currentGameState = value; }
		}
	}
}
