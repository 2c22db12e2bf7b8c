/*
 * Runs the poker game's front end as a state machine that FixedUpdate steps once per physics tick,
 * calling one Do method for the current static state. The Do methods switch the _guiShow flags,
 * and OnGUI reads those flags to draw the main menu, the single-player setup page, the name fields
 * or the game-over banner; clicking a button there writes a new state, which the next tick acts
 * on. Session settings live in static fields behind static properties so other scripts can read
 * them, and Reset restores most of them each time Awake runs. Start must find the camera and HUD
 * objects before PokerLevelStart uses them.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class GameControllerPoker : MonoBehaviour
{
	
	/// <summary>
	/// Only Reset assigns a deploy type in this class, replacing the DeployDebug field default with
	/// DeployReleaseFinal.
	/// </summary>
	public enum GameDeployType
	{
		DeployDebug,
		DeployRelease,
		DeployReleaseFinal,
	}
	
	/// <summary>
	/// Reset sets Loading, and DoPokerLevelStart and DoPokerLevelEnd set InGame; InsertCoin and
	/// Pause are not assigned in this class.
	/// </summary>
	public enum GameState
	{
		InsertCoin,
		Loading,
		InGame,
		Pause,
	}
	
	/// <summary>
	/// States with no case in FixedUpdate, such as MainMenuNewGame or the Level1 and cutscene
	/// states, fall to the default branch and log an error on every fixed step while they are
	/// current.
	/// </summary>
	public enum GameControllerPokerState
	{
		Boot,
		Intro,
		MainMenu,
		MainMenuNewGame,
		MainMenuLoadGame,
		MainMenuSinglePlayerMenuPage1,
		MainMenuMultiPlayerServerMenuPage1,
		MainMenuMultiPlayerClientMenuPage1,
		PokerLevelStart,
		PokerLevel,
		PokerLevelEnd,	
		PokerHostGame,
		PokerJoinGame,
		Level1CutSceneIStart,
		Level1CutsceneI,
		Level1CutsceneIEnd,		
		Level1Start,
		Level1,
		Level1End,
		GameOver,
		Idle,
	}

	public enum GameType
	{
		SinglePlayer,
		MultiPlayer,
	}

	public enum MultiplayerType
	{
		Server,
		Client,
	}

	public enum GameDifficultyLevel
	{
		VeryEasy,
		Easy,
		Medium,
		Hard,
		VeryHard,
	}

	public enum MenuGameSpeed
	{
		VerySlow,
		Slow,
		Normal,
		Fast,
		VeryFast,
	}

	/// <summary>
	/// Start assigns only small, normal or large; OnGUI draws xlarge, like any other unlisted
	/// value, with the normal skin.
	/// </summary>
	public enum ScreenSize
	{
		small,
		normal,
		large,
		xlarge,
	}
	
	public enum ControlsType
	{
		Side,
		Bottom,
	}
	
	/// <summary>
	/// Spawned only on the first PokerLevelStart after Awake; later starts reuse the existing
	/// controller.
	/// </summary>
	public GameObject PokerControllerPrefab;
	
	/// <summary>
	/// These initialisers are replaced by Reset during Awake, so the values a running game sees are
	/// the ones set in Reset.
	/// </summary>
	static GameDeployType _currentGameDeployType = GameDeployType.DeployDebug; 
	static GameState _currentGameState;
	static GameControllerPokerState _currentGameControllerPokerState=GameControllerPokerState.Boot;
	static GameType _currentGameType = GameType.SinglePlayer;
	static MultiplayerType _currentMultiplayerType = MultiplayerType.Server;	
	/// <summary>
	/// Visibility flags written by the Do state methods and read by OnGUI on each GUI pass; each of
	/// those methods sets at most one menu flag to true.
	/// </summary>
	private bool _guiShowMainMenu;
	private bool _guiShowSinglePlayerMenuPage1;
	private bool _guiShowMultiPlayerServerMenuPage1;
	private bool _guiShowMultiPlayerClientMenuPage1;
	private bool _guiShowGameOver;
	private GameObject _guiGameOverGO;
	private GameObject _mainCameraGO;
	/// <summary>
	/// Pixel sizes used until the first OnGUI pass replaces them with screen percentages.
	/// </summary>
	private int _menuTopOffset=20;
	private int _menuLeftOffset=50;
	private int _menuBoxWidth = 200;
	private int _menuBoxHeight = 40;	
	private int _chooseGameSpeedWidth = 200;
	private int _chooseGameSpeedHeight = 25;
	private int _gameSpeedWidth = 250;
	private int _gameSpeedHeight = 30;
	private int _startGameWidth = 150;
	private int _startGameHeight = 35;
	private int _speedPromptWidth = 210;
	private int _speedPromptHeight = 40;
	private int _speedPromptWidth2 = 210;
	private int _tipWidth = 345;
	private int _tipHeight = 25;
	private int _tipWidth2 = 345;
	private int _exitBoxWidth = 100;
	private int _exitBoxHeight = 20;	
	static float _currentTotalPlayAmount;
	static float _currentBlindsTimeIncrement;
	static float _currentBlindsTimer=0;
	/// <summary>
	/// Counter behind GetNextUID; Reset starts it at 10.
	/// </summary>
	static uint _nextUID;
	static string _hostName;
	static string _clientName;
	static string _pokerServerURL;
	static string _lastPlayResult;
	int _heightSpacing=0;
	/// <summary>
	/// Index into _gameSpeedStrings: 0 Normal, 1 Fast, 2 Very Fast. Because it is static and Reset
	/// leaves it alone, the choice survives a new Awake, as do _buttonTypeInt, _controlsType and
	/// _detectedScreenSize.
	/// </summary>
	static int _gameSpeedInt=0;
	string[] _gameSpeedStrings={"Normal", "Fast", "Very Fast"};
	static string _platformString;
	static int _buttonTypeInt=0;
	/// <summary>
	/// OnGUI relabels both entries per platform, but index 0 still maps to Side and index 1 to
	/// Bottom controls.
	/// </summary>
	string[] _buttonTypeStrings={"Side Controls", "Bottom Controls"};
	static bool _freeEdition;
	static bool _adEdition = false;
	static ScreenSize _detectedScreenSize;
	static ControlsType _controlsType;
	/// <summary>
	/// Matches any character outside ASCII letters and digits, so a match means the name is
	/// rejected.
	/// </summary>
	Regex regexAlphaNum=new Regex("[^a-zA-Z0-9]");
	/// <summary>
	/// Holds the message from the latest failed name check; a later passing check does not clear
	/// it.
	/// </summary>
	string _textInputErrorResult=string.Empty;	


	public GUISkin[] guiskinset;
	
	
	/// <summary>
	/// Chooses between spawning the PokerController prefab and restarting the existing one in
	/// DoPokerLevelStart.
	/// </summary>
	bool firstLoad = true;
	
	/// <summary>
	/// Makes the layout and label setup in OnGUI run once, so a screen resize after the first GUI
	/// pass keeps the old sizes.
	/// </summary>
	bool _calcGUIOnce=false;
	
	
	// Use this for initialization
	void Awake()
	{
		// Reset runs first, putting the shared static state back to its starting values whenever
		// this component wakes, for example on a scene load.
		Reset();
		firstLoad = true;
	}

    // Use this for initialization
	void Start()
	{
		// Both lookups go by scene path and are used later, in DoPokerLevelStart and for the field
		// of view; the menu view uses 54.2 degrees, which DoPokerLevelStart widens to 64.5 when
		// play starts.
		_guiGameOverGO=GameObject.Find("HUD/HUD_GameOver");
		_mainCameraGO=GameObject.Find("Main Camera");
		
		// Hack: Correctly center the main menu opening that paints the table in its final scene.
		_mainCameraGO.GetComponent<Camera>().fieldOfView=54.2f;
		
		
		// Classifies the screen by its sides: 480x800 is small because the width is under 500;
		// 1920x1080 and 2560x1440 are normal because the height falls in 500..1499; only a screen
		// with both sides at least 1500 reaches large.
		if (Screen.width<500 || Screen.height<500)
		{
			_detectedScreenSize=ScreenSize.small;
		}
		else if ((Screen.width>=500 && Screen.width<1500) || (Screen.height>=500 && Screen.height<1500))
		{
			_detectedScreenSize=ScreenSize.normal;
		}
		else if (Screen.width>=1500 || Screen.height>=1500)
		{
			_detectedScreenSize=ScreenSize.large;
		}
		else
		{
			_detectedScreenSize=ScreenSize.small;
		}
	}
	
	void Update()
	{
		
	}


	// FixedUpdate is called at a fixed time step
	void FixedUpdate()
	{
		// Each fixed step runs the handler for the current state once; a handler that sets a new
		// state takes effect on the next step, and one that sets its own state keeps running until
		// a button or another script changes it.
		switch (_currentGameControllerPokerState)
		{
		case GameControllerPokerState.Boot:
			DoBoot();
			break;
			
		case GameControllerPokerState.Intro:
			DoIntro();
			break;
		
		case GameControllerPokerState.MainMenu:
			DoMainMenu();
			break;
			
		case GameControllerPokerState.MainMenuSinglePlayerMenuPage1:
			DoMainMenuSinglePlayerMenuPage1();
			break;
		
		case GameControllerPokerState.MainMenuMultiPlayerServerMenuPage1:
			DoMainMenuMultiplayerServerMenuPage1();
			break;

		case GameControllerPokerState.MainMenuMultiPlayerClientMenuPage1:
			DoMainMenuMultiplayerClientMenuPage1();
			break;

		case GameControllerPokerState.PokerLevelStart:
			DoPokerLevelStart();
			break;
			
		case GameControllerPokerState.PokerLevel:
			DoPokerLevel();
			break;
				
		case GameControllerPokerState.PokerLevelEnd:
			DoPokerLevelEnd();
			break;
		
		case GameControllerPokerState.PokerHostGame:
			DoPokerHostGame();
			break;	
			
		case GameControllerPokerState.PokerJoinGame:
			DoPokerJoinGame();
			break;
			
		case GameControllerPokerState.GameOver:
			DoGameOver();
			break;
			
		case GameControllerPokerState.Idle:
			DoIdle();
			break;
			
		default:
			Debug.LogError("FSM: invalid game state @ GameControllerPoker(class)");
			break;
		}
	}
	
	/// <summary>
	/// These static properties expose the static fields directly, with no validation, so any script
	/// can read or change session state without a reference to this component.
	/// </summary>
	public static GameDeployType CurrentGameDeployType
	{
		get {
			return _currentGameDeployType; 
		}
		set {
			_currentGameDeployType=value;
		}
	}
	
	public static GameState CurrentGameState
	{
		get {
			return _currentGameState;
		}
		set {
			_currentGameState=value;
		}
	}
	
	public static GameControllerPokerState CurrentGameControllerPokerState
	{
		get {
			return _currentGameControllerPokerState;
		}
		set {
			_currentGameControllerPokerState=value;
		}
	}
	
	public static GameType CurrentGameType
	{
		get {
			return _currentGameType;
		}
		set {
			_currentGameType=value;
		}
	}
	
	public static MultiplayerType CurrentMultiplayerType
	{
		get {
			return _currentMultiplayerType;
		}
		set {
			_currentMultiplayerType=value;
		}
	}
	
	public static float CurrentTotalPlayAmount
	{
		get {
			return _currentTotalPlayAmount;
		}
		set {
			_currentTotalPlayAmount=value;
		}
	}
	
	public static float CurrentBlindsTimeIncrement
	{
		get {
			return _currentBlindsTimeIncrement;
		}
		set {
			_currentBlindsTimeIncrement=value;
		}
	}
	
	public static float CurrentBlindsTimer
	{
		get {
			return _currentBlindsTimer;
		}
		set {
			_currentBlindsTimer=value;
		}
	}
	
	public static string CurrentHostName
	{
		get
		{
			return _hostName;
		}
		set
		{
			_hostName=value;
		}
	}
	
	public static string CurrentClientName
	{
		get
		{
			return _clientName;
		}
		set
		{
			_clientName=value;
		}
	}
	
	public static string PublicServerURL
	{
		get
		{
			return _pokerServerURL;
		}
		set
		{
			_pokerServerURL=value;
		}
	}

	public static string LastPlayResult
	{
		get
		{
			return _lastPlayResult;
		}
		set
		{
			_lastPlayResult=value;
		}
	}

	public static bool FreeEdition
	{
		get { return _freeEdition;}
		
		set
		{
			_freeEdition=value;
		}
	}
	
	public static bool AdEdition
	{
		get { return _adEdition;}
		
		set
		{
			_adEdition=value;
		}
	}
	
	/// <summary>
	/// Returns the current value and then increments it, so after Reset the first call yields 10
	/// and the next yields 11.
	/// </summary>
	public static uint GetNextUID()
	{
		return _nextUID++;
	}

	// Draw the menus and the game over message
	void OnGUI()
	{

		// Set the GUI.skin based on the detected screen size.
		_heightSpacing=0;
		
		// guiskinset must hold at least three skins: index 0 for small, 1 for normal and any other
		// size, 2 for large.
		if (DetectedScreenSize == ScreenSize.small)
		{
			GUI.skin = guiskinset[0];
		}
		else if (DetectedScreenSize == ScreenSize.normal)
		{
			GUI.skin = guiskinset[1];
		}
		else if (DetectedScreenSize == ScreenSize.large)
		{
			GUI.skin = guiskinset[2];
		}
		else
		{
			GUI.skin = guiskinset[1];
		}
		
		// Sizes are fractions of the screen: on 1920x1080 the left and top offsets become 57 and
		// 32 pixels and the menu box 1075 by 162, each truncated by the int cast.
		if (!_calcGUIOnce)
		{
			// Button positions and sizes that are a percentage of the screen's size.
			_menuLeftOffset=(int)(Screen.width*0.03f);
			_menuTopOffset=(int)(Screen.height*0.03f);

			_menuBoxWidth = (int)(Screen.width*0.56f);
			_menuBoxHeight = (int)(Screen.height*0.15f);
			
			_chooseGameSpeedWidth = (int)(Screen.width*0.56f);
			_chooseGameSpeedHeight = (int)(Screen.height*0.1f);
			
			_gameSpeedWidth = (int)(Screen.width*0.56f);
			_gameSpeedHeight = (int)(Screen.height*0.1f);
			
			_startGameWidth= (int)(Screen.width*0.56f);
			_startGameHeight=(int)(Screen.height*0.1f);
			
			_speedPromptWidth= (int)(Screen.width*0.56f);
			_speedPromptHeight=(int)(Screen.height*0.15f);
			
			_tipWidth= (int)(Screen.width*0.88f);
			_tipHeight=(int)(Screen.height*0.19f);
			
			_speedPromptWidth2= (int)(Screen.width*0.51f);
			_tipWidth2= (int)(Screen.width*0.83f);
			
			_exitBoxWidth= (int)(Screen.width*0.2f);
			_exitBoxHeight=(int)(Screen.height*0.15f);
			
			
			// Label the controls type choices to suit computers and touch screen devices.
			if (Application.platform == RuntimePlatform.OSXEditor ||
			    Application.platform == RuntimePlatform.OSXPlayer ||
			    Application.platform == RuntimePlatform.WindowsPlayer ||
			    Application.platform == RuntimePlatform.WindowsEditor)
			{
				// Only the labels change per platform; the toolbar index still means Side for 0
				// and Bottom for 1.
				_buttonTypeStrings[0]="Side Controls";
				_buttonTypeStrings[1]="Bottom Controls";
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				_buttonTypeStrings[0]="Tablet Controls";
				_buttonTypeStrings[1]="Phone Controls";
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				_buttonTypeStrings[0]="iPad Controls";
				_buttonTypeStrings[1]="iPhone Controls";
			}
			else
			{
				_buttonTypeStrings[0]="Side Controls";
				_buttonTypeStrings[1]="Bottom Controls";
			}
			_calcGUIOnce=true;
		}
		
		
		// Drawn while DoMainMenu holds the machine in MainMenu.
		if (_guiShowMainMenu)
		{
			_heightSpacing=(int)(Screen.height*0.03f);
			
			//--------------------
			// New Game! button. -
			//--------------------
			if(GUI.Button(new Rect(_menuLeftOffset, _menuTopOffset + _heightSpacing, _menuBoxWidth, _menuBoxHeight),"New Game"))
			{
				// The next fixed step picks up this state, hides this menu and shows the setup
				// page.
				GameControllerPoker.CurrentGameControllerPokerState=GameControllerPoker.GameControllerPokerState.MainMenuSinglePlayerMenuPage1;
			}


			_heightSpacing=(int)(Screen.height*0.03f)+_menuBoxHeight+(int)(Screen.height*0.03f);

			_heightSpacing=(int)(Screen.height*0.03f)+(_menuBoxHeight+(int)(Screen.height*0.03f))*2;

			//--------------------
			// Exit Game! button. -
			//--------------------
			_heightSpacing=(int)(Screen.height-_menuBoxHeight-Screen.height*0.09f);
			_heightSpacing=(int)(Screen.height*0.03f);
			// Matching the menu box height keeps Exit the same height as New Game.
			_exitBoxHeight=_menuBoxHeight;
			
			// Exit sits to the right of New Game, starting 1.05 box widths from the left offset,
			// at the same top because the spacing is 3% of screen height for both.
			if(GUI.Button(new Rect(_menuLeftOffset+_menuBoxWidth*1.05f, _menuTopOffset + _heightSpacing, _exitBoxWidth, _exitBoxHeight),"Exit Game"))
			{
				// Application.Quit has no effect inside the editor.
				Application.Quit();
			}
		}
		
		
		//--------------------------------Single Player Setup button.
		if (_guiShowSinglePlayerMenuPage1)
		{
			// center left	
			_heightSpacing=_menuTopOffset+(int)(Screen.height*0.02f);
			
			// Rows on this page are stacked downward: each row adds the previous row's height plus
			// a gap of 1% of screen height.
			GUI.Box(new Rect(_menuLeftOffset, _heightSpacing, _chooseGameSpeedWidth, _chooseGameSpeedHeight),string.Empty);
			GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _chooseGameSpeedWidth, _chooseGameSpeedHeight), "Choose Game Speed:   ");
			
			_heightSpacing+=_chooseGameSpeedHeight+(int)(Screen.height*0.01f);
			// Toolbar returns the selected index on each pass; storing it in the static field
			// makes it visible through UserGameSpeedChoice.
			_gameSpeedInt = GUI.Toolbar(new Rect(_menuLeftOffset, _heightSpacing, _gameSpeedWidth, _gameSpeedHeight), _gameSpeedInt, _gameSpeedStrings);		
			
			
			_heightSpacing+=_gameSpeedHeight+(int)(Screen.height*0.01f);
			GUI.Box(new Rect(_menuLeftOffset, _heightSpacing, _chooseGameSpeedWidth, _chooseGameSpeedHeight),string.Empty);
			GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _chooseGameSpeedWidth, _chooseGameSpeedHeight), "Choose Controls Type:   ");
			
			
			// Advancing by _gameSpeedHeight matches the label row above because, after layout, it
			// equals _chooseGameSpeedHeight, both 10% of screen height.
			_heightSpacing+=_gameSpeedHeight+(int)(Screen.height*0.01f);
			_buttonTypeInt = GUI.Toolbar(new Rect(_menuLeftOffset, _heightSpacing, _gameSpeedWidth, _gameSpeedHeight), _buttonTypeInt, _buttonTypeStrings);
			
			
			_heightSpacing+=_gameSpeedHeight+(int)(Screen.height*0.01f);
			if(GUI.Button(new Rect(_menuLeftOffset, _heightSpacing, _startGameWidth, _startGameHeight),"Start Game"))
			{
				// Moves the machine to PokerLevelStart, which spawns or restarts the poker
				// controller on the next fixed step.
				GameControllerPoker.CurrentGameControllerPokerState=GameControllerPoker.GameControllerPokerState.PokerLevelStart;
			}


			_heightSpacing+=_startGameHeight+(int)(Screen.height*0.01f);
			GUI.Box(new Rect(_menuLeftOffset, _heightSpacing, _speedPromptWidth, _speedPromptHeight),string.Empty);
			
			// Runs every GUI pass, so ControlsTypeChoice and the prompt text follow the toolbar at
			// once; an index outside 0 and 1 falls back to Side.
			if (_buttonTypeInt == 0) { _platformString = _buttonTypeStrings[0];	ControlsTypeChoice = ControlsType.Side; }
			else if (_buttonTypeInt == 1) {_platformString = _buttonTypeStrings[1]; ControlsTypeChoice=ControlsType.Bottom; }
			else { _platformString = _buttonTypeStrings[0]; ControlsTypeChoice=ControlsType.Side; }
			
			// Speed indices outside 0..2 are described as normal.
			if (_gameSpeedInt == 0) { GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _speedPromptWidth2, _speedPromptHeight), "The speed is set to normal ("+_platformString+")"); }
			else if (_gameSpeedInt == 1) { GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _speedPromptWidth2, _speedPromptHeight), "The speed is set to fast ("+_platformString+")"); }
			else if (_gameSpeedInt == 2) { GUI.Label(new Rect(_menuLeftOffset, _heightSpacing,  _speedPromptWidth2, _speedPromptHeight), "The speed is set to very fast ("+_platformString+")"); }
			else { GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _speedPromptWidth2, _speedPromptHeight), "The speed is set to normal ("+_platformString+")"); }
			

			_heightSpacing+=_speedPromptHeight+(int)(Screen.height*0.01f);
			// iPhone and Android builds get the touch hint; every other platform gets the mouse
			// and keyboard hint.
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				GUI.Box(new Rect(_menuLeftOffset, _heightSpacing, _tipWidth, _tipHeight),string.Empty);
				GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _tipWidth2, _tipHeight),"Controls: Touch left, middle, right side of screen to change cameras");
			}
			else
			{
				GUI.Box(new Rect(_menuLeftOffset, _heightSpacing, _tipWidth, _tipHeight),string.Empty);
				GUI.Label(new Rect(_menuLeftOffset, _heightSpacing, _tipWidth2, _tipHeight),"Controls: LMB to menu select, RMB to change cameras, Enter to pause, Esc to exit");
			}
		}

		//-----------------------------MultiPlayer Server Setup button.
		if (_guiShowMultiPlayerServerMenuPage1)
		{
			// center left	
			_heightSpacing=_menuTopOffset+(int)(Screen.height*0.02f);
			
			// The field uses fixed pixel coordinates rather than the scaled layout; the name is
			// checked on every pass, and the client name is copied from the host name each time.
			_hostName = GUI.TextField(new Rect(25, 25, 100, 30), _hostName);
			TextInputIsCorrect(ref _hostName, ref _textInputErrorResult);
			_clientName=_hostName;
		}

		//-----------------------------MultiPlayer Client Setup button.
		if (_guiShowMultiPlayerClientMenuPage1)
		{
			// center left	
			_heightSpacing=_menuTopOffset+(int)(Screen.height*0.02f);
			
			_clientName = GUI.TextField(new Rect(25, 25, 100, 30), _clientName);
			// A failed check only stores its message in _textInputErrorResult; the typed text is
			// kept either way.
			TextInputIsCorrect(ref _clientName, ref _textInputErrorResult);
		}
		
		//--------------------Game Over show
		if (_guiShowGameOver)
		{
			// Full-width bar starting at mid-height and 10% of the screen tall, shown for the nine
			// seconds GameOverMessage waits.
			GUI.Box(new Rect(0, Screen.height/2f, Screen.width, Screen.height*0.1f),"Game Over");
		}
	}
	
	/// <summary>
	/// Checks characters before length, so a long name with a space reports the character error.
	/// For example, "Ann 2" fails on the space, a 17-letter name fails on length, "Player1" passes,
	/// and an empty string passes because nothing matches and its length is 0. textInput is passed
	/// by ref but not changed.
	/// </summary>
	bool TextInputIsCorrect(ref string textInput, ref string textinputerrorresult)
	{
		if( regexAlphaNum.IsMatch(textInput) )
		{
			textinputerrorresult = "Name must contain only latters and numbers";
			return false;
		}
		
		if( textInput.Length>16 )
		{
			textinputerrorresult = "Name cannot be more than 16 characters long";
			return false;
		}
		
		if( !regexAlphaNum.IsMatch(textInput) && textInput.Length<=16 )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Written by the speed toolbar in OnGUI; 0, 1 and 2 match Normal, Fast and Very Fast.
	/// </summary>
	public static int UserGameSpeedChoice
	{
		get { return _gameSpeedInt; }
		
		set
		{
			_gameSpeedInt=value;
		}
	}
	
	static public ScreenSize DetectedScreenSize
	{
		get
		{
			return _detectedScreenSize;
		}
		set
		{
			_detectedScreenSize=value;
		}		
	}
	
	public static ControlsType ControlsTypeChoice
	{
		get
		{
			return _controlsType;
		}
		set
		{
			_controlsType=value;
		}
	}
	
	/// <summary>
	/// Boot and Intro each advance after a single fixed step, so the main menu flags are first set
	/// on the third fixed step.
	/// </summary>
	void DoBoot()
	{
		// Note: This game has no boot logic.
		CurrentGameControllerPokerState=GameControllerPokerState.Intro;
	}
	
	void DoIntro()
	{
		// Note: This game has no intro/story logic.
		CurrentGameControllerPokerState=GameControllerPokerState.MainMenu;
	}
	
	/// <summary>
	/// Sets its own state, so the main menu stays shown until the New Game button changes the
	/// state.
	/// </summary>
	void DoMainMenu()
	{
		_guiShowMainMenu=true;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;

		CurrentGameControllerPokerState=(GameControllerPokerState.MainMenu);
	}
	
	/// <summary>
	/// Reached from the New Game button; holds this state until Start Game is pressed.
	/// </summary>
	void DoMainMenuSinglePlayerMenuPage1()
	{
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=true;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;

		CurrentGameControllerPokerState=GameControllerPokerState.MainMenuSinglePlayerMenuPage1;
	}
	
	/// <summary>
	/// Shows only the host-name field and sets its own state again on every step.
	/// </summary>
	void DoMainMenuMultiplayerServerMenuPage1()
	{
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=true;
		_guiShowMultiPlayerClientMenuPage1=false;

		CurrentGameControllerPokerState=GameControllerPokerState.MainMenuMultiPlayerServerMenuPage1;
	}

	/// <summary>
	/// Shows only the client-name field and sets its own state again on every step.
	/// </summary>
	void DoMainMenuMultiplayerClientMenuPage1()
	{
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=true;

		CurrentGameControllerPokerState=GameControllerPokerState.MainMenuMultiPlayerClientMenuPage1;
	}
	
	/// <summary>
	/// Marks the session as single-player, hides every menu and widens the camera for play. It
	/// needs the camera and HUD that Start found and a table marker at this path, or the
	/// dereferences below fail.
	/// </summary>
	void DoPokerLevelStart()
	{
		_currentGameType = GameType.SinglePlayer;
		_currentMultiplayerType=MultiplayerType.Client;
		
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;
		
		_mainCameraGO.GetComponent<Camera>().fieldOfView=64.5f;

		GameObject tempspawnGO = null;
		tempspawnGO = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/PokerControllerArea");
		
		// The first start after Awake spawns the controller at the marker; later starts, for
		// example after a game over has returned to the menu, set PokerController's static state
		// to PokerDealerNewGame instead of spawning a second one.
		if (firstLoad)
		{
			firstLoad = false;
			Object.Instantiate(PokerControllerPrefab, tempspawnGO.transform.position, tempspawnGO.transform.rotation);
		}
		else
		{
			PokerController.CurrentPokerControllerState=PokerController.PokerControllerState.PokerDealerNewGame;
		}
		
		// Hides any game-over texture left from a previous game.
		_guiGameOverGO.GetComponent<GUITexture>().enabled = false;
		
		CurrentGameState=GameState.InGame;
		// Moves on in one step, so this setup runs once per Start Game press.
		CurrentGameControllerPokerState=GameControllerPokerState.PokerLevel;
	}

	/// <summary>
	/// No work here: the machine stays in PokerLevel until another script sets a new state, such as
	/// GameOver.
	/// </summary>
	void DoPokerLevel()
	{
	}
	
	/// <summary>
	/// Reached from GameOverMessage; returns to the main menu, where New Game and then Start Game
	/// take the restart branch of DoPokerLevelStart.
	/// </summary>
	void DoPokerLevelEnd()
	{
		CurrentGameState=GameState.InGame;
		CurrentGameControllerPokerState=GameControllerPokerState.MainMenu;
	}
	
	/// <summary>
	/// Sets multiplayer server mode and hides the menus but leaves the state unchanged, so this
	/// repeats every fixed step.
	/// </summary>
	void DoPokerHostGame()
	{
		_currentGameType = GameType.MultiPlayer;
		_currentMultiplayerType=MultiplayerType.Server;
		
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;
	}
	
	/// <summary>
	/// Same as DoPokerHostGame, but in client mode.
	/// </summary>
	void DoPokerJoinGame()
	{
		_currentGameType = GameType.MultiPlayer;
		_currentMultiplayerType=MultiplayerType.Client;

		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;
	}
	
	/// <summary>
	/// Moving straight to Idle makes this run once, so only one GameOverMessage coroutine starts;
	/// otherwise a new coroutine would start on every fixed step.
	/// </summary>
	void DoGameOver()
	{
		_guiShowGameOver=true;
		StartCoroutine(GameOverMessage());
		CurrentGameControllerPokerState=GameControllerPokerState.Idle;
	}
	
	IEnumerator GameOverMessage()
    {
        // After nine seconds the banner is hidden and the machine moves to PokerLevelEnd, which
        // leads back to the main menu. Like any coroutine, it stops if this GameObject is
        // deactivated or destroyed before then.
        yield return new WaitForSeconds(9);
        _guiShowGameOver=false;
		CurrentGameControllerPokerState=GameControllerPokerState.PokerLevelEnd;
    }

	/// <summary>
	/// Holds Idle until GameOverMessage changes the state.
	/// </summary>
	void DoIdle()
	{
		CurrentGameControllerPokerState=GameControllerPokerState.Idle;
	}
	
	void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Unity also calls a MonoBehaviour's Reset in the editor when the component is added or reset;
	/// here Awake calls it too. Game speed, controls type and screen size are left as they were.
	/// </summary>
	void Reset()
	{
		// The initial game type is SinglePlayer.
		_currentGameDeployType = GameDeployType.DeployReleaseFinal;
		_currentGameState=GameState.Loading;
		_currentGameControllerPokerState=GameControllerPokerState.Boot;
		_currentGameType = GameType.SinglePlayer;
		_currentMultiplayerType = MultiplayerType.Server;
		// Starting values for the total play amount and the blinds increment; the blinds timer
		// restarts at zero.
		_currentTotalPlayAmount=750;
		_currentBlindsTimeIncrement=5;
		_currentBlindsTimer=0;
		_hostName=string.Empty;
		_clientName=string.Empty;
		_pokerServerURL = "http://pokerserver.example/";
		_lastPlayResult = "Nothing recorded at this time";
		_platformString = "Bottom Controls";
		// Other scripts can read these edition flags through FreeEdition and AdEdition.
		_freeEdition =true;
		_adEdition = false;
		
		_guiShowMainMenu=false;
		_guiShowSinglePlayerMenuPage1=false;
		_guiShowMultiPlayerServerMenuPage1=false;
		_guiShowMultiPlayerClientMenuPage1=false;
		_guiShowGameOver=false;
		
		_nextUID=10;
	}
}
