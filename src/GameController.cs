using UnityEngine;
using UnityGame;

public class GameController : MonoBehaviour
{
	// 	These GameObject variables are used to instantiate(spawn) the much needed player 
	// GameObjects into the scene;

	//	These GameObject variables hold the GameObjects that are created in the unity 
	// editor under the Hierarchy Tab. Don't attempt to make changes to these 
	// GameObjects in the Unity Editor, that's the whole point of using the 
	// Instantiate commands to start off with changes;
	//
	//	The GameController GameObject itself is not instantiated here; it already lives in the scene.
	// Also the GameController GameObject cannot run under constructors. Here, I'm 
	// getting around the no constructor nuisance by using MonoBehaviour and the Awake method.

	// You need a Player prefab/GameObject for this to work.
	public GameObject Player;
	// You need a PlayerCircle prefab/GameObject for this to work.
	public GameObject PlayerCircle;
	// You need a PlayerCamera prefab/GameObject for this to work.
	public GameObject PlayerCamera;
	// You need a PlayerHUD prefab/GameObject for this to work.
	public GameObject PlayerHUD;
	// You need a NPCT1 GameObject for this to work.
	public GameObject NPCT1;
	

	// Use this for initialization
	// The Awake function is called once when it is initialized.
	void Awake()
	{
		// Runs once when the object is created, so every scene load starts the state machine again
		// from Boot.
		Debug.Log("Awake @ GameController(class)");
		
		// What is this doing? It is setting the Inital GameState
		Game.CurrentGameState = Game.GameState.Boot;

	}
	
	// FixedUpdate is called at a fixed time step.
	// This is one of the most important methods in this entire script. 
	// It acts like the heart pump of this game. This is what keeps this in this class 
	// cycling the FSM (Finite State Machine) FixedUpdate function makes sure the cycle 
	// is maintained at a steady time intervals.
	void FixedUpdate()
	{
		// Each fixed step runs exactly one state handler. A handler moves the game on by writing
		// the next state, and that state runs on the following step, not this one.
		switch (Game.CurrentGameState)
		{
		case Game.GameState.Boot:
			DoBoot();
			break;
			
		case Game.GameState.Intro:
			DoIntro();
			break;
		
		case Game.GameState.MainMenu:
			DoMainMenu();
			break;
			
		case Game.GameState.Level1Start:
			DoLevel1Start();
			break;
			
		case Game.GameState.Level1:
			DoLevel1();
			break;
			
		case Game.GameState.Level1End:
			DoLevel1End();
			break;
			
		case Game.GameState.GameOverStart:
			DoGameOverStart();
			break;
			
		case Game.GameState.GameOver:
			DoGameOver();
			break;
			
		case Game.GameState.GameOverEnd:
			DoGameOverEnd();
			break;
			
		// Any state without a case here, for example one newly added to Game.GameState, logs this
		// error on every fixed step until a case is added.
		default:
			Debug.LogError("FSM: invalid game state @ GameController(class)");
			break;
		}
		
	}
	
	// The methods below are the cogs and gears of this game. Here is where this game state 
	// machine makes its magic. Follow the do state method you find here when you add more states.
	void DoBoot()
	{
		Debug.Log("DoBoot()...");
		// Boot, Intro and MainMenu each move straight on, so Level1Start is reached on the fourth
		// fixed step.
		Game.CurrentGameState=Game.GameState.Intro;
		// Note: This game has no boot logic.
	}
	
	void DoIntro()
	{
		Debug.Log("DoIntro()...");
		Game.CurrentGameState=Game.GameState.MainMenu;
		// Note: This game has no intro/story logic.
	}
	
	void DoMainMenu()
	{
		Debug.Log("DoMainMenu()...");
		// Note: This game has no mainmenu logic.
		Game.CurrentGameState=Game.GameState.Level1Start;}
	
	void DoLevel1Start()
	{
		// This runs only once per scene, because it switches to Level1 before the next fixed step.
		Debug.Log("DoLevel1Start()...");

		// Note:  Here, the spawn locations are read from empty GameObjects in the Unity Editor.
		// They were labelled as PlayerStart and AIPath and they are located at the following 
		// path on the Hierarchy Tab;
		// /Paths/PlayerStart
		// /Paths/AIPaths/AIPath
		
		// Note: Instantiate spawns a copy of a GameObject into the scene at the position and 
		// rotation of a marker GameObject found with the "Find" command. (See code below)
		GameObject tempspawnGO = null;
		// This is where the player starts and passes it into the tempspawnGO variable
		tempspawnGO = GameObject.Find("/Paths/PlayerStart");
		
		// GameObject.Find returns null when no object sits at that path. The transform reads below
		// then throw, and the state never reaches Level1, so the throw repeats every step.
		GameObject temppathGO = null;
		// This is where the AI NPCT1 starting path is and passes it into the temppathGO variable
		temppathGO = GameObject.Find("/Paths/AIPaths/AIPath");

		
		// The parameters are (prefab, spawn position, spawn rotation).
		Instantiate(Player, tempspawnGO.transform.position, tempspawnGO.transform.rotation);
		Instantiate (PlayerCircle, tempspawnGO.transform.position, tempspawnGO.transform.rotation);
		Instantiate(NPCT1, temppathGO.transform.position, temppathGO.transform.rotation);

		// Leaving this state right away is what stops the three prefabs from spawning again on
		// every fixed step.
		Game.CurrentGameState=Game.GameState.Level1;
	}
	
	// These are the logic containers for states after the one above do state.
	// They currently contain nothing.
	void DoLevel1()
	{
	}
	
	void DoLevel1End()
	{
	}
	
	void DoGameOverStart()
	{
	}
	
	void DoGameOver()
	{
	}
	
	void DoGameOverEnd()
	{
	}
}
