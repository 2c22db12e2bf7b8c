/*
 * Drives the local poker player's input, camera and on-screen menus in a Unity scene. It moves the
 * main camera between fixed marker objects found by scene path, and reads buttons and touches for
 * camera switching, pause and quit. It draws immediate-mode GUI menus for betting and for
 * continuing to a new round. A small state machine, stepped in FixedUpdate with a static current
 * state, turns the index chosen in OnGUI into a PokerPlayDecision on the PokerPlayer component and
 * then sets its completion flag. TurnRequest and NewRoundRequest open the menus, and Start must
 * already have resolved the player, dealer and camera objects they use.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PokerPlayerController : MonoBehaviour
{
	#region Private Parameters

	public float inputdelay1 = 5.0f; // 5 seconds input delay
	//
	// Other public parameters
	//
	public const float DELAY_AMOUNT = 5f;
	public const float MIN_RAISE_AMOUNT = 5f;

    // Poker player controller FSM state
    public enum PokerPlayerControllerState
	{
		/// <summary>
		/// First member, so it is the default value of the static state field; the machine starts
		/// here and reaches PlayerIdle after two fixed steps through PlayerBasicAction.
		/// </summary>
		PlayerInit,
		PlayerBasicAction,
		/// <summary>
		/// Entered only through TurnRequest and left once a toolbar choice is seen or the player is
		/// all in.
		/// </summary>
		PlayerMenuBetting,
		/// <summary>
		/// Entered only through NewRoundRequest and left on the very next fixed step.
		/// </summary>
		PlayerMenuNewRoundRequest,
		PlayerIdle,
	}
	
	//
	// Private parameters
	//
    private static PokerPlayerControllerState _currentPokerPlayerControllerState;
    private GameObject _mainCamera;

	/// <summary>
	/// Index 0 holds Camera1, the table view where look-around is re-enabled, and 1 and 2 hold the
	/// showdown views; the showdown switch methods rely on this order.
	/// </summary>
	private List<GameObject> _tableViewCams = new List<GameObject>();
	/// <summary>
	/// Current position in _tableViewCams; NextCameraIndex advances it and skips index 2 unless the
	/// dealer is in showdown.
	/// </summary>
	private int _nextTableViewCamIndex = 0;
	
	/// <summary>
	/// Two alternate markers: 0 is the start and turn-menu view, 1 is used after a decision and for
	/// the pocket-card view.
	/// </summary>
	private List<GameObject> _tableViewCamsToggle = new List<GameObject>();
	
	private GameObject _dealerNameTagGO;
	
	/// <summary>
	/// The label order defines the toolbar index read in DoPlayerMenuBetting: 0 Check, 1 All In, 2
	/// (labelled Open) Raise, so any reordering must be mirrored there.
	/// </summary>
	private string[] _toolbarStringsWCheck = new string[]{"Check","All In","Open"};
	/// <summary>
	/// Read in DoPlayerMenuBetting as 0 Call, 1 Fold, 2 All In, 3 Raise.
	/// </summary>
	private string[] _toolbarStringsWOCheck = new string[]{"Call","Fold","All In","Raise"};
    
    private bool _guiShowPlayerTurnMenu;
    private bool _guiPaused = false;
    private bool _guiShowPaused = false;
    private bool _guiShowNewTurnRequestMenu;
    
    /// <summary>
    /// -1 means no choice yet; any value above -1 is consumed by DoPlayerMenuBetting on the next
    /// fixed step.
    /// </summary>
    private int _hToolbarInt = 0;
	/// <summary>
	/// Set to 1 by Fire1 and to -1 by NewRoundRequest and DoPlayerMenuNewRoundRequest.
	/// </summary>
	private int _hOkValue = 0;

	private PokerPlayer _mPokerPlayer = null;
	private PokerDealerController _mPokerDealer;
	/// <summary>
	/// Raise step count; Raise (+) caps it at 10, and the raise amount is this value times
	/// _betMultFactor, so steps 1 to 10 give $5 to $50.
	/// </summary>
	private float _hSliderValue = 1.0f;
	private float _betMultFactor = 5f;
	/// <summary>
	/// Lower bound for Raise (-), recomputed each GUI pass as LastBetAmount / _betMultFactor, e.g.
	/// a last bet of 20 gives 4.
	/// </summary>
	private float _minBetIndex = 1.0f;
	
	private int _menuTopOffset = 20;
	private int _menuLeftOffset = 50;
	
	//
	// GUI Screen size based settings
	//
	private int _playOptionsWidthS = 250;
	private int _playOptionsHeightS = 30;
	
	private int _playOptionsWidthB = 250;
	private int _playOptionsHeightB = 30;
	
	private int _raiseUpDownWidth = 90;
	private int _raiseUpDownHeight = 30;
	
	private int _raisePromptWidth = 95;
	private int _raisePromptHeight = 30;
	
	private int _continuePromptWidth = 110;
	private int _continuePromptHeight = 40;
	
	private int _heightSpacing;
	private int _widthSpacing;
	
	private GameObject _gameGO;
	/// <summary>
	/// Guards the one-time layout pass in OnGUI, so sizes keep the screen size seen on the first
	/// call.
	/// </summary>
	private bool _calcGUIOnce= false;
	
	public float _distance = 1.0f;

    public float _xSpeed = 50;
    public float _ySpeed = 20;
    public int _xMinLimit = 15;
    public int _xMaxLimit = 60;

    public float _x = 0.0f;
    public float _y = 0.0f;

    public Quaternion _lastCameraRotation;
	
	public GameObject _lookAroundTarget;
	
	public Quaternion _initialCameraRotation;

	public float _rotationFactor = 1.0f;
	#endregion Private Parameters
	
	
	#region MonoBehaviour
	
    // Use this for initialization
    void Start()
	{
		// Needs a PokerPlayer on this object whose CurrentDealer carries a PokerDealerController.
		_mPokerPlayer = transform.GetComponent<PokerPlayer>();
		_mPokerDealer = _mPokerPlayer.CurrentDealer.GetComponent<PokerDealerController>();
		
		_dealerNameTagGO = GameObject.Find("PokerRoom/PokerTableMarkers/TablePlane/DealerNameTag");
		
		GameObject tableViewCam = null;
		
		_mainCamera = GameObject.Find("Main Camera");
		tableViewCam = GameObject.Find("PokerRoom/CameraTransforms/Camera1");
		if(_mainCamera != null)
		{
			_mainCamera.transform.position = tableViewCam.transform.position;
			_mainCamera.transform.rotation = tableViewCam.transform.rotation;
		}
		_tableViewCams.Add(tableViewCam);
		// Taken while the camera sits at Camera1, before SwitchCameraToggle moves it.
		_initialCameraRotation = _mainCamera.transform.rotation; // Set initial camera rotation

		tableViewCam = GameObject.Find("PokerRoom/CameraTransforms/Camera2");
		_tableViewCams.Add(tableViewCam);
		tableViewCam = GameObject.Find("PokerRoom/CameraTransforms/Camera3");
		_tableViewCams.Add(tableViewCam);
		
		tableViewCam = GameObject.Find("PokerRoom/CameraTransforms/CameraToggle1");
		_tableViewCamsToggle.Add(tableViewCam);
		tableViewCam = GameObject.Find("PokerRoom/CameraTransforms/CameraToggle2");
		_tableViewCamsToggle.Add(tableViewCam);
		
		// The starting pose is toggle marker 0, replacing the Camera1 pose applied above.
		SwitchCameraToggle(0);
		
		_mPokerPlayer.CanLookAround = true; // This will start it going
    }

    void Update ()
    {
    	// camera switching controls
        if (Input.GetButtonDown("Fire2"))
		{
			SwitchCamera();
		}
		
    	// confirm menu controls
        if (Input.GetButtonDown("Fire1"))
		{
			// Only DoPlayerMenuNewRoundRequest reads this value, and it resets it to -1.
			_hOkValue = 1;
		}

		// pause controls
		if (Input.GetButtonDown("Pause"))
		{
			// A time scale of 0 stops FixedUpdate, so the state machine holds still while paused;
			// Update and OnGUI keep running, which lets this same button unpause.
			if(Time.timeScale > 0)
			{
				_guiPaused = true;
				_guiShowPaused = true;
				Time.timeScale = 0;
				AudioListener.pause = true;
			}
			else
			{
				_guiPaused = false;
				_guiShowPaused = false;
				Time.timeScale = 1;
				AudioListener.pause = false;
			}
		}
		
		// Exit game?
		if (Input.GetButtonDown("Exit"))
		{
			Application.Quit();
		}
		
		int fingerCount = 0;
		// The screen is split into thirds by the x position where a touch begins: the right third
		// cycles table views, the left selects toggle 0 and the middle selects toggle 1. On a
		// 900-pixel width, x above 599.4 cycles and x below 299.7 selects toggle 0.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				fingerCount++;
		    if(touch.phase == TouchPhase.Began)
			{
		    	if(touch.position.x > Screen.width * 0.666f)
				{
		    		SwitchCamera();
				}
		    }
		    if(touch.phase == TouchPhase.Began)
			{
		    	if(touch.position.x < Screen.width * 0.333f)
				{
		    		SwitchCameraToggle(0);
				}
		    }
		    if(touch.phase == TouchPhase.Began)
			{
		    	if(touch.position.x > Screen.width * 0.333f)
				{
		    		if(touch.position.x < Screen.width * 0.666f)
					{
			    		SwitchCameraToggle(1);
					}
				}
		    }
		}
    }
    
    public void SwitchCamera()
	{
    	// The index is advanced before the pose is applied, so each call moves to the next view.
    	NextCameraIndex();
        if (_mainCamera)
		{
			_mainCamera.transform.position = _tableViewCams[_nextTableViewCamIndex].transform.position;
			_mainCamera.transform.rotation = _tableViewCams[_nextTableViewCamIndex].transform.rotation;
    		// Coming back to index 0 restores look-around and moves straight on to toggle marker
    		// 0, replacing the Camera1 pose just set.
    		if(_nextTableViewCamIndex == 0)
			{
    			_mPokerPlayer.CanLookAround = true;
    			SwitchCameraToggle(0);
			}
        }
    }
    
    /// <summary>
    /// Only indices 0 and 1 move the camera; any other value does nothing.
    /// </summary>
    public void SwitchCameraToggle(int camindex)
	{
    	if(camindex == 0)
		{
            _mainCamera.transform.position = _tableViewCamsToggle[0].transform.position;
            _mainCamera.transform.rotation = _tableViewCamsToggle[0].transform.rotation;
		}
		else if(camindex == 1)
		{
            _mainCamera.transform.position = _tableViewCamsToggle[1].transform.position;
            _mainCamera.transform.rotation = _tableViewCamsToggle[1].transform.rotation;
		}
    }


    public void SwitchCameraToPocketCardView()
    {
    	// With the index set to 0, the next SwitchCamera call goes to view 1; toggle marker 1 then
    	// replaces this pose.
    	_nextTableViewCamIndex = 0; // Override to start with table view
        if (_mainCamera)
        {
            _mainCamera.transform.position = _tableViewCams[_nextTableViewCamIndex].transform.position;
            _mainCamera.transform.rotation = _tableViewCams[_nextTableViewCamIndex].transform.rotation;
        }
        SwitchCameraToggle(1);
    }
    
    public void SwitchCameraToShowdownView()
    {
    	// The cycle continues from index 1 on the next SwitchCamera call.
    	_nextTableViewCamIndex = 1;
        if (_mainCamera)
        {
            _mainCamera.transform.position = _tableViewCams[_nextTableViewCamIndex].transform.position;
            _mainCamera.transform.rotation = _tableViewCams[_nextTableViewCamIndex].transform.rotation;
        }
    }
    
    public void SwitchCameraToShowdownViewII()
    {
    	// Sets index 2 directly, without the showdown check made in NextCameraIndex.
    	_nextTableViewCamIndex = 2;
        if (_mainCamera)
        {
            _mainCamera.transform.position = _tableViewCams[_nextTableViewCamIndex].transform.position;
            _mainCamera.transform.rotation = _tableViewCams[_nextTableViewCamIndex].transform.rotation;
        }
    }
		
	void FixedUpdate()
	{
    	// Runs once per physics step; the state is static, so every instance reads and writes the
    	// same state.
    	switch (_currentPokerPlayerControllerState)
		{
		case PokerPlayerControllerState.PlayerInit:
			DoPlayerInit();
			break;

		case PokerPlayerControllerState.PlayerBasicAction:
			DoPlayerBasicAction();
			break;

		case PokerPlayerControllerState.PlayerMenuBetting:
			DoPlayerMenuBetting();
			break;

		case PokerPlayerControllerState.PlayerMenuNewRoundRequest:
			DoPlayerMenuNewRoundRequest();
			break;

		case PokerPlayerControllerState.PlayerIdle:
			DoPlayerIdle();
			break;

		default:
			UnityEngine.Debug.LogError("FSM: invalid poker player controller state @ PokerPlayerController(class)");
			break;
		}
	}
	
    void OnGUI()
	{
		// Sizes are fractions of the screen, e.g. at 1280x720 the side menu is 307 wide and 432
		// tall.
		if(!_calcGUIOnce)
		{
			_heightSpacing = (int) (Screen.height * 0.018f);
			_widthSpacing = (int) (Screen.width * 0.008f);
			
			_menuLeftOffset =  (int) (Screen.width * 0.03f);
			_menuTopOffset =  (int) (Screen.height * 0.03f);
			
			_playOptionsWidthS = (int) (Screen.width * 0.24f);
			_playOptionsHeightS = (int) (Screen.height * 0.6f);
			
			_playOptionsWidthB = (int) (Screen.width * 0.5f);
			_playOptionsHeightB = (int) (Screen.height * 0.2f);
			
			_raiseUpDownWidth = (int) (Screen.width * 0.19f);
			_raiseUpDownHeight = (int) (Screen.height * 0.15f);
			
			_raisePromptWidth = (int) (Screen.width * 0.2f);
			_raisePromptHeight = (int) (Screen.height * 0.15f);
			
			_continuePromptWidth = (int) (Screen.width * 0.22f);
			_continuePromptHeight = (int) (Screen.height * 0.085f);

			_gameGO = GameObject.Find ("Game");

			_calcGUIOnce = true;
		}
		
		//
		// GUI Skin stuff
		//
		
		if(GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.small)
		{
			// Skins 0, 1 and 2 map to small, normal and large screens, with 0 as fallback, so
			// guiskinset needs at least three entries.
			GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[0];
		}
		else if(GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.normal)
		{
			GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[1];
		}
		else if(GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.large)
		{
			GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[2];
		}
		else
		{
			GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[0];
		}
		
		//
		// GUI body
		//
		
		// GUI showing game is Paused
		if(_guiPaused)
		{
		}
		
		// GUI Player turn request
		if(_guiShowPlayerTurnMenu)
		{
			// Side controls draw a one-column vertical grid; otherwise a toolbar sits near the
			// bottom at height minus twice its height minus 3%, e.g. 720 - 288 - 21.6 gives 410.
			if(GameControllerPoker.ControlsTypeChoice == GameControllerPoker.ControlsType.Side)
			{
				_menuLeftOffset = (int) (Screen.width * 0.03f);
				_menuTopOffset = (int) (Screen.height * 0.15f);
				if(_mPokerPlayer.CanCheck)
					_hToolbarInt = GUI.SelectionGrid(new Rect(_menuLeftOffset,_menuTopOffset,_playOptionsWidthS,_playOptionsHeightS), _hToolbarInt, _toolbarStringsWCheck, 1);
				else
					_hToolbarInt = GUI.SelectionGrid(new Rect(_menuLeftOffset,_menuTopOffset,_playOptionsWidthS,_playOptionsHeightS), _hToolbarInt, _toolbarStringsWOCheck, 1);
			}
			else
			{
				_menuLeftOffset = (int) (Screen.width * 0.03f);
				_menuTopOffset = (int) (Screen.height - (_playOptionsHeightB*2) - Screen.height * 0.03f);
				if(_mPokerPlayer.CanCheck)
					_hToolbarInt = GUI.Toolbar(new Rect(_menuLeftOffset,_menuTopOffset,_playOptionsWidthB,_playOptionsHeightB), _hToolbarInt, _toolbarStringsWCheck);
				else
					_hToolbarInt = GUI.Toolbar(new Rect(_menuLeftOffset,_menuTopOffset,_playOptionsWidthB,_playOptionsHeightB), _hToolbarInt, _toolbarStringsWOCheck);
			}
			
			_minBetIndex = 1.0f;
			// Overwrites the 1.0 above with the bound for the dealer's current last bet.
			_minBetIndex = _mPokerDealer.LastBetAmount / _betMultFactor;

			_menuLeftOffset = (int) (Screen.width * 0.04f);
			_menuTopOffset = (int) (Screen.height * 0.78f + _heightSpacing);

			if (GUI.Button(new Rect(_menuLeftOffset,_menuTopOffset,_raiseUpDownWidth,_raiseUpDownHeight), "Raise (+)"))
			{
				_hSliderValue = _hSliderValue + 1.0f ;
				if(_hSliderValue > 10.0f)
				{
					_hSliderValue = 10.0f;
				}

			}

			_menuLeftOffset = _menuLeftOffset + _raiseUpDownWidth + _widthSpacing;
			if (GUI.Button(new Rect(_menuLeftOffset,_menuTopOffset,_raiseUpDownWidth,_raiseUpDownHeight), "Raise (-)"))
			{
				// A decrease is allowed only while the value is above the minimum plus 0.1, e.g.
				// with a minimum of 4, 5 drops to 4 but 4 stays.
				if(_hSliderValue > _minBetIndex + 0.1f)
				{
					_hSliderValue = _hSliderValue - 1.0f ;
					if(_hSliderValue < 1.0f)
					{
						_hSliderValue = 1.0f;
					}
				}
			}

			// Written on every GUI pass while the menu is open, so the raise amount follows the
			// steps even if Raise is never picked, e.g. 3 gives 15.
			_mPokerPlayer.CurrentRaiseAmount = _hSliderValue * _betMultFactor;
			
			_menuLeftOffset = _menuLeftOffset + _raiseUpDownWidth + _widthSpacing;
			GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset, _raisePromptWidth, _raisePromptHeight), string.Empty);
			GUI.Label(new Rect(_menuLeftOffset,_menuTopOffset,_raisePromptWidth,_raisePromptHeight),
			          "Raise: $" + _mPokerPlayer.CurrentRaiseAmount);
		}
		
		if(_guiShowNewTurnRequestMenu)
		{
			_menuLeftOffset = (int) (Screen.width * 0.03f);
			_menuTopOffset = (int) (Screen.height * 0.895f);
			// The click signals the player directly; the state machine is already idle by then.
			if(GUI.Button(new Rect(_menuLeftOffset,_menuTopOffset,_continuePromptWidth,_continuePromptHeight), "Continue?"))
			{
				_guiShowNewTurnRequestMenu = false;
				_mPokerPlayer.CurrentNewRoundDecisionCompleted = true;
			}
		}
		
		if(_guiShowPaused)
		{
			GUI.Box(new Rect(
				0f,
				Screen.height/2f,
				Screen.width,
				Screen.height * 0.1f
			    ), "Paused");
		}
	}
	
	void OnApplicationPause(bool pause)
	{
	}
	
	void OnDestroy()
	{
	}
	#endregion MonoBehaviour

	#region Getters&Setters

	/// <summary>
	/// Static, so code anywhere can read or force the shared state.
	/// </summary>
	public static PokerPlayerControllerState CurrentPokerPlayerControllerState
	{
		get { return _currentPokerPlayerControllerState; }
		set
		{
			_currentPokerPlayerControllerState = value;
		}
	}

	#endregion Getters&Setters

	#region Public Methods

    // Call this to request player turn to show menu
    public void TurnRequest()
	{
    	// Show toolbar menu
    	_guiShowPlayerTurnMenu = true;
		// Call is preselected until a toolbar choice replaces it.
		_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayCall; // default option
		// The raise steps start at the last bet, e.g. a bet of 25 gives 5 steps, which is $25.
		_hSliderValue = _mPokerDealer.LastBetAmount / _betMultFactor;
        SwitchCameraToggle(0);
        _mPokerPlayer.CanLookAround = false;
		// Requires a MeshRenderer on the dealer name tag object found in Start.
		_dealerNameTagGO.GetComponent<MeshRenderer>().enabled = false;
		
    	// Cleared so that no earlier selection is consumed on the next fixed step.
    	_hToolbarInt = -1;
		_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerMenuBetting;
    }
    
    // Call this to request player new round indicator
    public void NewRoundRequest()
	{
    	// Show toolbar menu
    	_guiShowNewTurnRequestMenu = true;
    	_mPokerPlayer.CanLookAround = false;
    	
    	// Cleared before the state changes, so an earlier Fire1 press does not carry over.
    	_hOkValue = -1;
		_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerMenuNewRoundRequest;
    }
    
    IEnumerator UserInput()
    {
        // Yields one ten-second wait and then ends.
        yield return new WaitForSeconds(10);
    }
    
	#endregion Public Methods

	#region Private Methods

	// player controller FSM machine trigger methods
	private void DoPlayerInit()
	{
		// set initial state
		_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerBasicAction;
	}

	private void DoPlayerBasicAction()
	{
		// Settles into idle, where it waits for TurnRequest or NewRoundRequest.
		_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerIdle;
	}

	private void DoPlayerMenuBetting()
	{
		// stop camera rotation
		_lastCameraRotation = _mainCamera.transform.rotation;
		
		// An all-in player gets no menu: the decision is filled in and completed at once, and the
		// -1 index makes the block below skip in the same step.
		if(_mPokerPlayer.AllIn)
		{
			_hToolbarInt = -1;
			_guiShowPlayerTurnMenu = false;
			Screen.showCursor = true;
			_mPokerPlayer.CanLookAround = false;
			_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayAllInCheck;
			_mPokerPlayer.CurrentDecisionCompleted = true;
			_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerIdle;
		}
		
		// The toolbar's meaning depends on CanCheck, matching which label array OnGUI drew.
		if(_hToolbarInt > -1)
		{
			// Never SHOW FOLD optin while canCheck
			// Never SHOW CHECK optin while NOT canCheck
			//
			if(_mPokerPlayer.CanCheck)
			{
				if(_hToolbarInt == 0) // Check
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayCheck;
				}
				else if(_hToolbarInt == 1) // All In
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayAllIn;
				}
				else if(_hToolbarInt == 2) // Raise
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
				}
				else
				{
				}
			}
			else
			{
				if(_hToolbarInt == 0) // Call
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayCall;
				}
				else if(_hToolbarInt == 1) // Fold
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayFold;
				}
				else if(_hToolbarInt == 2) // All In
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayAllIn;
				}
				else if(_hToolbarInt == 3) // Raise
				{
					_mPokerPlayer.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
				}
				else
				{
				}
			}

	    	// Reset so the next TurnRequest starts with no selection.
	    	_hToolbarInt = -1;
			_guiShowPlayerTurnMenu = false;
			Screen.showCursor = true;
			SwitchCameraToggle(1);
	        _mPokerPlayer.CanLookAround = false;

			if(_mPokerDealer.PlayerTurnNumber == 1 && _mPokerDealer.BettingRoundNumber > 1)
			{
			}
	        
            // This flag hands the decision back to the PokerPlayer; it is set only after
            // CurrentBettingDecision is final.
            _mPokerPlayer.CurrentDecisionCompleted = true;
			_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerIdle;
		}
	}
	
	private void DoPlayerMenuNewRoundRequest()
	{
		// Runs once: it shows the Continue menu and then goes idle, and completion comes later
		// from the Continue button in OnGUI.
		if(_hOkValue > -1)
		{
			_hOkValue = -1;
		}
		_guiShowNewTurnRequestMenu = true;
		Screen.showCursor = true;
        _mPokerPlayer.CanLookAround = false;
        
		_currentPokerPlayerControllerState = PokerPlayerControllerState.PlayerIdle;
	}
	
	private void DoPlayerIdle()
	{
	}
	
    /// <summary>
    /// Removes one full turn and then clamps, e.g. -400 becomes -40, and clamping to 15..60 gives
    /// 15.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
	{
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
    
    private void NextCameraIndex()
	{
    	// With three views, 0 goes to 1, and 1 goes to 2 only in showdown; otherwise it goes to 3
    	// and wraps to 0, and 2 always wraps to 0.
    	_nextTableViewCamIndex++;
    	if(_nextTableViewCamIndex == 2 && !_mPokerDealer.InShowdown)
		{
    		_nextTableViewCamIndex++;
		}
    	if(_nextTableViewCamIndex >= _tableViewCams.Count)
		{
    		_nextTableViewCamIndex = 0;
		}
    }

	#endregion Private Methods
}
