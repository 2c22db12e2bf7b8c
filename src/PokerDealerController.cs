/*
 * Runs one four-seat Texas hold'em table as a state machine that FixedUpdate steps once per
 * physics tick. Most Do* state methods start a coroutine to play out timed table actions (moving
 * card objects, playing sounds, setting messages), then park the machine in DealerIdle. The
 * coroutine writes the next state when it finishes. A hand runs new round, shuffle, blinds, pocket
 * deal, pick-up, then four betting rounds around the flop, turn and river, then showdown, a
 * one-by-one new-round handshake with every seat, and finally the next round or the end of the
 * game. Seat order, pot, turn cursor and the flags on each seat's PokerPlayer component are shared
 * state that state methods and coroutines both change. Hands are ranked by sorting seven cards
 * plus low-ace copies high to low and testing from strongest rank down, filling non-kicker and
 * kicker lists that break ties at showdown, while OnGUI draws panels from the _gui* flags and
 * _msg* strings set elsewhere.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// SetPlayers and SetCards must be called before the state is set to DealerNewGame, because
/// DoDealerNewGame reads _players and DoDealerShuffle reads _cards directly. Start also needs a
/// PokerDealerControllerMulti component on the same GameObject, since it calls Test on the result
/// of GetComponent without a null check.
/// </summary>
public class PokerDealerController : MonoBehaviour
{
	/// <summary>
	/// States that start a coroutine switch to DealerIdle at once so the coroutine is not started
	/// again on the next tick; the coroutine assigns the following state itself. BettingRoundWait
	/// and DealerNewRoundWait reassign themselves every tick until the player object reports that
	/// its decision is complete.
	/// </summary>
	public enum PokerDealerControllerState
	{
		DealerNewGame,
        DealerShowAd,
		DealerNewRound,
		DealerShuffle,
		DealerCollectSmallBlindBigBlindBets,

		DealerServeCards,

		BettingRoundActionRequest,

		BettingRoundWait,
		BettingRoundActionRequestProcess,
		BettingRoundComplete,

		DealerPlayersCanPickupCards,

		DealerPreFlopBettingRound,

		DealerDealCommunityCards,
		DealerSecondBettingRound,

		DealerDealFourthCard,
		DealerThirdBettingRound,

		DealerDealFifthCard,
		DealerFourthBettingRound,
		DealerShowdown,

		DealerNewRoundRequest,

		DealerNewRoundWait,
		DealerNewRoundRequestComplete,

		DealerEndGame,

		DealerIdle
	}

    /// <summary>
    /// Each value maps to one set of four delays in SetGameSpeed; VerySlow and Slow assign
    /// identical numbers there.
    /// </summary>
    public enum PokerDealerGameSpeed
    {
        VerySlow,
        Slow,
        Normal,
        Fast,
        VeryFast,
        SkipFast
    }

	// public
	public const int HOLDEM_POCKET_CARD_COUNT = 2;
	/// <summary>
	/// Two pocket cards plus five community cards; every hand-test method returns false when given
	/// fewer, and the low-ace copies added before ranking can push the list above seven.
	/// </summary>
	public const int HOLDEM_HAND_TOTAL_COUNT = 7;

	/// <summary>
	/// Static, so it is shared by every instance and can be read or written from other classes
	/// through CurrentPokerDealerControllerState; Awake sets it to DealerIdle, so nothing runs
	/// until outside code moves it to DealerNewGame.
	/// </summary>
	public  static PokerDealerControllerState _currentPokerDealerControllerState;
	/// <summary>
	/// Filled from _players at each new game in the same order, so index 0 to 3 is a seat index
	/// everywhere in this class, including the dealer button and turn cursor that wrap from 3 back
	/// to 0.
	/// </summary>
	private List<GameObject> _joinedPlayers = new List<GameObject>();
	/// <summary>
	/// Reference handed in by SetPlayers; OnGUI walks this list directly when drawing the player
	/// amount panel.
	/// </summary>
	private List<GameObject> _players;
	private GameObject _localPlayerGO;
	/// <summary>
	/// The unshuffled deck passed in by SetCards; it is only read, and the shuffle copies it into
	/// _dealerCards.
	/// </summary>
	private List<PlayCard> _cards;
	private List<PlayCard> _bufferCards = new List<PlayCard>();
	/// <summary>
	/// The shuffled deck still to be dealt; pocket cards, burn cards and community cards are always
	/// taken from index 0 and removed.
	/// </summary>
	private List<PlayCard> _dealerCards = new List<PlayCard>();
	/// <summary>
	/// Filled in deal order, three flop cards then turn then river, and read by index 0 to 4 when
	/// hands are ranked at showdown.
	/// </summary>
	private List<PlayCard> _communityCards = new List<PlayCard>();
	private List<PlayCard> _lowAcesCards = new List<PlayCard>(); // ace cards to use as 'low ace' in hand rank calculations

	/// <summary>
	/// Every seat's Score is overwritten with this at a new game, and half of it, rounded up, is
	/// the cap on an all-in in ProcessBettingDecision (750 gives 375).
	/// </summary>
	private float _defaultPlayerStartAmount = 750.0f;

	// dealer-player progression (button left, small bet blind, big bet blind)
	private int                             _currentDealerButtonPositionIndex = 3;
	/// <summary>
	/// Shared seat cursor that PointToNextPlayer and PointToNextPlayerNA advance before they test a
	/// seat; each dealing or betting coroutine sets it relative to the button before walking the
	/// table.
	/// </summary>
	private int                             _currentPlayerTurnIndex = 0;
	private float                           _currentPotAmount = 0.0f;
	/// <summary>
	/// Reset to 5 at each new round and after each betting round; a raise sets it to the raise
	/// amount and an all-in sets it to the player's whole score.
	/// </summary>
	private float                           _lastBetAmount = 5.0f;
	/// <summary>
	/// The big blind is this times _bigBlindFactor, so 5 * 2 = 10 with the values set at each new
	/// round.
	/// </summary>
	private float							_smallBlindAmount = 5.0f;
	private float							_bigBlindFactor = 2.0f;
	/// <summary>
	/// Copy of the human seat's RoundActAmount, written by BetUpdate and shown as the "Required"
	/// figure in OnGUI; it is cleared once the human has acted.
	/// </summary>
	private float							_localPlayerRoundActAmount = 0.0f;
	/// <summary>
	/// Text label set by each betting-round state and compared in DoDealerNewRoundRequestComplete's
	/// predecessor DoBettingRoundComplete to pick which card deal or showdown comes next.
	/// </summary>
	private string                          _currentBettingRound = "NewRound";
	/// <summary>
	/// The new-round handshake asks seats one at a time: _nextNumberOfPlayersToServe is set to the
	/// seat count and _nextNumberOfPlayersServed counts up to it.
	/// </summary>
	private int                             _nextNumberOfPlayersToServe = 0;
	private int                             _nextNumberOfPlayersServed = 0;
	/// <summary>
	/// The seat whose action is being requested or processed; blinds, folds, the new-round
	/// handshake and the end-game win path also set it so that DropCardsAfterFoldOrZero knows whose
	/// cards to move.
	/// </summary>
	private PokerPlayer                     _currentPlayerBetting = null;
	private PokerPlayer                     _guiNextPlayer = null;

	// round progression vars
	private uint                            _bettingRoundNumber = 1;
	private uint                            _playerTurnNumber = 1;
	/// <summary>
	/// Set to the number of seats still in at showdown and used by OnGUI as the number of showdown
	/// list rows to draw.
	/// </summary>
	private int                             _numberOfFinalPlayers = 0;
	/// <summary>
	/// Set when three of the four seats are broke or folded, so the remaining seat takes the pot
	/// without cards being revealed.
	/// </summary>
	private bool                            _isSingleShowdown = false;
	/// <summary>
	/// Counts checks in the current betting round; a raise or all-in resets it to zero, and when it
	/// equals the active player count the round goes straight to the showdown state.
	/// </summary>
	private int                             _numberOfChecks = 0;
	/// <summary>
	/// When this reaches the active player count minus one, the remaining player's action is turned
	/// into a null play and the betting round is closed.
	/// </summary>
	private int                             _numberOfAllIns = 0;
	private bool                            _allInRedFlag = false;
	private bool                            _inShowdown = false;
	private int                             _roundCounter = 0;

	// edition/player play history
	private List<PokerPlayer.PokerPlayDecision> _historyPlayDecision = new List<PokerPlayer.PokerPlayDecision>(); // for edition feature
	private List<float>						    _historyPlayRaiseAmount = new List<float>(); // for edition feature
	private List<string>						_historyPlayerName = new List<string>(); // for edition feature
	private List<float>						    _historyPlayerScore = new List<float>(); // for edition feature
	private List<uint>						    _historyPlayRoundNumber = new List<uint>(); // for edition feature
	private List<uint>						    _historyPlayTurnNumber = new List<uint>(); // for edition feature

	// GUI
	private bool                            _guiShowPlayerAmount = false;
	private bool                            _guiShowGameMessageArea = false;
	private bool							_guiShowTotalPotAmount = false;
	private bool							_guiShowHint = false;
	private bool							_guiShowOptionsMenu = false;
	private bool							_guiShowShowdownList = false;
	private bool							_guiShowArcadeScore = false;
	private bool                            _guiShowYouWin = false;
	private float                           _guiLocalPlayerArcadeScore = 0.0f;

	/// <summary>
	/// The single message line shown in the bottom panel; most coroutines overwrite it, so the text
	/// on screen is whatever was written last.
	/// </summary>
	private string                          _msgGame = string.Empty;
	private string                          _msgPotAmount = string.Empty;
	private string                          _msgHint = string.Empty;
	private string                          _msgBetDecision = string.Empty;

	/// <summary>
	/// One entry per seat, blanked at each new round; _showdownLinesIndex is the next free row and
	/// the showdown passes write elimination and winner rows into it in order.
	/// </summary>
	private List<string>                    _msgShowdownLines = new List<string>();
	private int                             _showdownLinesIndex = 0;

	// dealer delays
	private float                           _dealerDelay1 = 0.5f;
	private float                           _dealerDelay1_H = 0.025f;
	private float                           _dealerDelay2 = 1.0f;
	private float                           _dealerDelay3 = 1.5f;

	// GUI util
	private GameObject                      _gameGO;
	/// <summary>
	/// These sizes and offsets are replaced by screen-relative values on the first OnGUI call, and
	/// the offsets are then reused as scratch positions for each panel drawn.
	/// </summary>
	private int                             _heightSpacing = 0;
	private bool                            _calcGUIOnce = false;

	// GUI positions (offsets)
	private int                             _menuTopOffset = 20;
	private int                             _menuLeftOffset = 50;

	// GUI sizes
	private int                             _playerAmountWidth = 140;
	private int                             _playerAmountHeight = 90;
	private int                             _totalPotAmountWidth = 140;
	private int                             _totalPotAmountHeight = 90;
	private int                             _arcadeScoreWidth = 200;
	private int                             _arcadeScoreHeight = 400;
	private int                             _showdownLineWidth = 100;
	private int                             _showdownLineHeight = 30;
	private int                             _gameMsgWidth = 100;
	private int                             _gameMsgHeight = 30;
	private int                             _gameMsgWidth2 = 100;

	// options GUI sizes
	private int                             _gameOptionsWidth = 100;
	private int                             _gameOptionsHeight = 30;

	// private Lists
	private List<PlayCard> _totalCards = new List<PlayCard>();
	/// <summary>
	/// Seats still in at showdown: not folded, and either all-in or holding at least 0.01; this
	/// pass ranks all-in and other players together.
	/// </summary>
	private List<GameObject> _inPlayers = new List<GameObject>();
	private List<GameObject> _eliminatedPlayers = new List<GameObject>();
	private List<GameObject> _finalPlayers = new List<GameObject>();
	private List<GameObject> _finalPlayersNonKickers = new List<GameObject>();
	private List<GameObject> _finalPlayersKickers = new List<GameObject>();

	// showdown player lists NA (not all-in) alternate pot entities (alternate showdown consideration list, for following the NonAllIn side-pot)
	private List<GameObject> _inPlayersNA = new List<GameObject>();
	private List<GameObject> _eliminatedPlayersNA = new List<GameObject>();
	private List<GameObject> _finalPlayersNA = new List<GameObject>();
	private List<GameObject> _finalPlayersNonKickersNA = new List<GameObject>();
	private List<GameObject> _finalPlayersKickersNA = new List<GameObject>();

	private PokerController.PokerRank _nextHandRank;
	private PokerController.PokerRank _highestRank;

	// showdown ranks
	private List<FinalRanks> _finalRanks = new List<FinalRanks>();
	private List<FinalRanks> _finalRanksNA = new List<FinalRanks>(); // NA (not all-in) pot

	// temp showdown rank return strings
	private string _sRank = string.Empty;
	private string _sRankNA = string.Empty;

	// next object
	private GameObject _nextObject = null;

	private string      _nextOutput = string.Empty;
	private string      _prevMsg = string.Empty;
    private GameObject  _dealerNameTagGO;

	// club/diamond/heart/spade counts
	private int				_numberOfClubs = 0;
	private int				_numberOfDiamonds = 0;
	private int				_numberOfHearts = 0;
	private int				_numberOfSpades = 0;

    // Showdown temp result
    private short compareresult = 0;

    private PokerDealerControllerMulti _pokerDealerControllerMulti = null;

    // Test Get / Set
    public static PokerDealerControllerState CurrentPokerDealerControllerState
    {
        get { return _currentPokerDealerControllerState; }
        set { _currentPokerDealerControllerState = value; }
    }

	/// <summary>
	/// Parks the machine before Start runs, so the table does nothing until outside code selects
	/// DealerNewGame.
	/// </summary>
	void Awake()
	{
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}

	// Use this for initialization
	void Start()
	{
		_dealerNameTagGO = GameObject.Find("PokerRoom/PokerTableMarkers/TablePlane/DealerNameTag");
        _pokerDealerControllerMulti = this.GetComponent<PokerDealerControllerMulti>();
        _pokerDealerControllerMulti.Test();
        Reset();
	}

	// dealer state machine
	void FixedUpdate()
	{
		switch( _currentPokerDealerControllerState )
		{
			case PokerDealerControllerState.DealerNewGame:
				DoDealerNewGame();
			break;

			case PokerDealerControllerState.DealerShowAd:
				DoDealerShowAd();
			break;

			case PokerDealerControllerState.DealerNewRound:
				DoDealerNewRound();
			break;

			case PokerDealerControllerState.DealerShuffle:
				DoDealerShuffle();
			break;

			case PokerDealerControllerState.DealerCollectSmallBlindBigBlindBets:
				DoDealerCollectSmallBlindBigBlindBets();
			break;

			case PokerDealerControllerState.DealerServeCards:
				DoDealerServeCards();
			break;

			case PokerDealerControllerState.BettingRoundActionRequest:
				DoBettingRoundActionRequest();
			break;

			case PokerDealerControllerState.BettingRoundWait:
				DoBettingRoundWait();
			break;

			case PokerDealerControllerState.BettingRoundActionRequestProcess:
				DoBettingRoundActionRequestProcess();
			break;

			case PokerDealerControllerState.BettingRoundComplete:
				DoBettingRoundComplete();
			break;

			case PokerDealerControllerState.DealerPlayersCanPickupCards:
				DoDealerPlayersCanPickupCards();
			break;

			case PokerDealerControllerState.DealerPreFlopBettingRound:
				DoDealerPreFlopBettingRound();
			break;

			case PokerDealerControllerState.DealerDealCommunityCards:
				DoDealerDealCommunityCards();
			break;

			case PokerDealerControllerState.DealerSecondBettingRound:
				DoDealerSecondBettingRound();
			break;

			case PokerDealerControllerState.DealerDealFourthCard:
				DoDealerDealFourthCard();
			break;

			case PokerDealerControllerState.DealerThirdBettingRound:
				DoDealerThirdBettingRound();
			break;

			case PokerDealerControllerState.DealerDealFifthCard:
				DoDealerDealFifthCard();
			break;

			case PokerDealerControllerState.DealerFourthBettingRound:
				DoDealerFourthBettingRound();
			break;

			case PokerDealerControllerState.DealerShowdown:
				DoDealerShowdown();
			break;

			case PokerDealerControllerState.DealerNewRoundRequest:
				DoDealerNewRoundRequest();
			break;

			case PokerDealerControllerState.DealerNewRoundWait:
				DoDealerNewRoundWait();
			break;

			case PokerDealerControllerState.DealerNewRoundRequestComplete:
				DoDealerNewRoundRequestComplete();
			break;

			case PokerDealerControllerState.DealerEndGame:
				DoDealerEndGame();
			break;

			case PokerDealerControllerState.DealerIdle:
				DoDealerIdle();
			break;

			default:
				Debug.LogError("FSM: invalid state @ PokerDealerController(class)");
			break;
		}
	}

    /// <summary>
    /// Keeps the caller's list itself rather than a copy; it must hold four seats in seat order,
    /// since seat indexes here wrap at 3.
    /// </summary>
    public void SetPlayers(ref List<GameObject> players)
    {
        _players = players;
    }

    /// <summary>
    /// Keeps the caller's deck list; DoDealerShuffle copies every entry of it into the dealing
    /// order each round.
    /// </summary>
    public void SetCards(ref List<PlayCard> cards)
    {
        _cards = cards;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller affect the table.
    /// </summary>
    public List<GameObject> GetJoinedPlayers()
    {
        return _joinedPlayers;
    }

    public List<PlayCard> GetCommunityCards()
    {
        return _communityCards;
    }

    public float DefaultPlayerStartAmount
    {
        get { return _defaultPlayerStartAmount; }
        set { _defaultPlayerStartAmount = value; }
    }

    public float CurrentPotAmount
    {
        get { return _currentPotAmount; }
        set { _currentPotAmount = value; }
    }

    public float LastBetAmount
    {
        get { return _lastBetAmount; }
        set { _lastBetAmount = value; }
    }

    public uint BettingRoundNumber
    {
        get { return _bettingRoundNumber; }
        set { _bettingRoundNumber = value; }
    }

    public uint PlayerTurnNumber
    {
        get { return _playerTurnNumber; }
        set { _playerTurnNumber = value; }
    }

    public bool AllInRedFlag
    {
        get { return _allInRedFlag; }
        set { _allInRedFlag = value; }
    }

    public bool InShowdown
    {
        get { return _inShowdown; }
        set { _inShowdown = value; }
    }


	// input = 7 card set, output = rank
    // called from HoldemPoker GameController
	public PokerController.PokerRank CalculatePokerHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		return CalculatePokerRankTexasHoldem(incards, innonkickers, inkickers);
	}
			
	public List<PokerPlayer.PokerPlayDecision> HistoryPlayDecision
	{
		get{ return _historyPlayDecision; }
	}
	
	public List<float> HistoryPlayRaiseAmount
	{
		get{ return _historyPlayRaiseAmount; }
	}
	
	public List<string> HistoryPlayerName
	{
		get{ return _historyPlayerName; }
	}
	
	public List<float> HistoryPlayScore
	{
		get{ return _historyPlayerScore; }
	}
	
	public List<uint> HistoryPlayRoundNumber
	{
		get{ return _historyPlayRoundNumber; }
	}
	
	public List<uint> HistoryPlayTurnNumber		
	{
		get{ return _historyPlayTurnNumber; }
	}

    // called from HoldemPokerGameController and sets speeds
    public void SetGameSpeed(PokerDealerGameSpeed speed)
    {
        switch (speed)
        {
            case PokerDealerGameSpeed.VerySlow:
                _dealerDelay1 = 0.5f;
                _dealerDelay1_H = 0.025f;
                _dealerDelay2 = 1.0f;
                _dealerDelay3 = 1.5f;
            break;

            case PokerDealerGameSpeed.Slow:
                _dealerDelay1 = 0.5f;
                _dealerDelay1_H = 0.025f;
                _dealerDelay2 = 1.0f;
                _dealerDelay3 = 1.5f;
            break;

            case PokerDealerGameSpeed.Normal:
                _dealerDelay1 = 0.3f;
                _dealerDelay1_H = 0.016f;
                _dealerDelay2 = 0.6f;
                _dealerDelay3 = 0.98f;
            break;

            case PokerDealerGameSpeed.Fast:
                _dealerDelay1 = 0.25f;
                _dealerDelay1_H = 0.015f;
                _dealerDelay2 = 0.53f;
                _dealerDelay3 = 0.98f;
            break;

            case PokerDealerGameSpeed.VeryFast:
                _dealerDelay1 = 0.15f;
                _dealerDelay1_H = 0.008f;
                _dealerDelay2 = 0.4f;
                _dealerDelay3 = 0.68f;
            break;

            case PokerDealerGameSpeed.SkipFast:
                _dealerDelay1 = 0.05f;
                _dealerDelay1_H = 0.005f;
                _dealerDelay2 = 0.2f;
                _dealerDelay3 = 0.5f;
            break;

            default:
            break;                             
        }
    }


	// implementing the state for 'dealer's new game'
	private void DoDealerNewGame()
	{
        // Seats players, resets scores and the button, and starts the first round (or the ad
        // state); it runs in a single tick with no coroutine.
        PokerPlayer nextpokerplayer = null;
        TextMesh nexttextmesh = null;
        // The camera is used only as the target that the name tags turn to face.
        GameObject nextobject = GameObject.Find("Main Camera");
       
        _roundCounter = 0;

        // set game speed for new game
        if (GameControllerPoker.UserGameSpeedChoice == 0)
        {
            SetGameSpeed(PokerDealerGameSpeed.Normal);
        }
        else if (GameControllerPoker.UserGameSpeedChoice == 1)
        {
            SetGameSpeed(PokerDealerGameSpeed.Fast);
        }
        else if (GameControllerPoker.UserGameSpeedChoice == 2)
        {
            SetGameSpeed(PokerDealerGameSpeed.VeryFast);
        }

        _dealerNameTagGO.GetComponent<MeshRenderer>().enabled = true;

		// The joined list is rebuilt from _players at every new game, so its order always matches
		// the seat order given to SetPlayers.
		_joinedPlayers.Clear();
		
		for( int z = 0; z < _players.Count; z++ )
		{
			_joinedPlayers.Add(_players[z]);
			
			nextpokerplayer = _players[z].GetComponent<PokerPlayer>();
			
			// Index 2 (Seat4) is the human and is stored as _localPlayerGO. The other seats are
			// computer players. The per-seat scores are overwritten below by _defaultPlayerStartAmount.
			if( z == 0 )
			{
				// Each seat gets a fresh id from GameControllerPoker at every new game.
				nextpokerplayer.Id = (int)GameControllerPoker.GetNextUID();
                nextpokerplayer.Name = "Jack";
				nextpokerplayer.IsNPC = true;
                nexttextmesh = nextpokerplayer.NameTag.GetComponent<TextMesh>();
                nexttextmesh.text = "Jack";
                nextpokerplayer.Score = 15.0f;         
			}
			else
                if (z == 1)
				{
					nextpokerplayer.Id = (int)GameControllerPoker.GetNextUID();
					nextpokerplayer.Name = "Kate";
					nextpokerplayer.IsNPC = true;
                    nexttextmesh = nextpokerplayer.NameTag.GetComponent<TextMesh>();
                    nexttextmesh.text = "Kate";
					nextpokerplayer.Score = 15.0f;
				}
			else
                    if (z == 2)
					{
						nextpokerplayer.Id = (int)GameControllerPoker.GetNextUID();
						nextpokerplayer.Name = "Player";
						nextpokerplayer.IsNPC = false;
                        nexttextmesh = nextpokerplayer.NameTag.GetComponent<TextMesh>();
                        nexttextmesh.text = "Player";
						nextpokerplayer.Score = 1000.0f;

                        _localPlayerGO = _players[z];
					}
			else
                        if (z == 3)
						{
							nextpokerplayer.Id = (int)GameControllerPoker.GetNextUID();
							nextpokerplayer.Name = "Alice";
							nextpokerplayer.IsNPC = true;
                            nexttextmesh = nextpokerplayer.NameTag.GetComponent<TextMesh>();
                            nexttextmesh.text = "Alice";
							nextpokerplayer.Score = 15.0f;
						}


            // LookAt aims the tag's forward axis at the camera, and the 180 degree turn about its
            // own up axis then faces it the other way.
            nextpokerplayer.NameTag.transform.LookAt(nextobject.transform);
            nextpokerplayer.NameTag.transform.Rotate(0, 180, 0, Space.Self);
            // Tags stay hidden until a seat posts a blind or acts, when they are shown briefly.
            nextpokerplayer.NameTag.active = false;

            
            nextpokerplayer.Score = _defaultPlayerStartAmount;
		}
		
		// A seat count other than the expected total is only logged, and setup continues with
		// whatever seats were given.
		if( _joinedPlayers.Count != PokerController.TOTAL_NUMBER_OF_PLAYERS )
		{
			Debug.LogError("Joined Players less than Total Number Of Players.");
		}
		
		_currentDealerButtonPositionIndex = 3;
		
		// this gives us our first index of 0
		_currentDealerButtonPositionIndex--;

        // Arcade scores start at zero for every seat at each new game.
        for (int i = 0; i < _joinedPlayers.Count; i++)
        {
            _joinedPlayers[i].GetComponent<PokerPlayer>().ArcadeScore = 0.0f;
            _guiLocalPlayerArcadeScore = 0.0f;
        }

        // DoDealerShowAd only sets DealerIdle, so in the ad edition the first round starts only
        // when outside code changes the state.
        if (GameControllerPoker.AdEdition)
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerShowAd;
        }
        else
        {
		    _currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRound;
        }
	}


    private void DoDealerShowAd()
    {
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
    }

	// implementing the state for 'dealer's new round'
	private void DoDealerNewRound()
	{
		// reset game globals for a new round
		// poker
		_currentPotAmount = 0.0f;
		_lastBetAmount = 5.0f;
		
		_smallBlindAmount = 5.0f;
		_bigBlindFactor = 2.0f;
		_localPlayerRoundActAmount = 0.0f;
		_currentBettingRound = "NewRound";
		_isSingleShowdown = false;
		_numberOfChecks = 0;
		_numberOfAllIns = 0;
		_allInRedFlag = false;
		_inShowdown = false;

		// deal with holdem hand stuff
		_bufferCards.Clear();
		_dealerCards.Clear();
		_communityCards.Clear();
		_lowAcesCards.Clear();

        // Counted per round and checked after the handshake to end the free edition after its
        // third round.
        _roundCounter += 1;


        // set game speed for new round
        if (GameControllerPoker.UserGameSpeedChoice == 0)
        {
            SetGameSpeed(PokerDealerGameSpeed.Normal);
        }
        else if (GameControllerPoker.UserGameSpeedChoice == 1)
        {
            SetGameSpeed(PokerDealerGameSpeed.Fast);
        }
        else if (GameControllerPoker.UserGameSpeedChoice == 2)
        {
            SetGameSpeed(PokerDealerGameSpeed.VeryFast);
        }

		
		// Every seat is reset, including broke ones; CurrentDecisionCompleted and
		// CurrentNewRoundDecisionCompleted are set true so no wait state sees a stale pending
		// request.
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_joinedPlayers[z].GetComponent<PokerPlayer>().GetPocketCards().Clear();
			_joinedPlayers[z].GetComponent<PokerPlayer>().CurrentDecisionCompleted = true;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CurrentNewRoundDecisionCompleted = true;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayCheck;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CurrentRaiseAmount = 0.0f;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CanCheck = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().AllInAmount = 0.0f;
			_joinedPlayers[z].GetComponent<PokerPlayer>().MadeSmallBlindBet = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().MadeBigBlindBet = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActPending = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActAmount = 0.0f;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CanLookAround = true;
			_joinedPlayers[z].GetComponent<PokerPlayer>().CurrentHandRank = PokerController.PokerRank.HIGH_CARD;
			// The showdown passes set IsEliminated, so it must be cleared here before the next
			// showdown's comparisons.
			_joinedPlayers[z].GetComponent<PokerPlayer>().IsEliminated = false;
			_joinedPlayers[z].GetComponent<PokerPlayer>().HistoryLastPlay = PokerPlayer.PokerPlayDecision.PokerPlayNull;
			_joinedPlayers[z].GetComponent<PokerPlayer>().HistoryLastPlayAmount = 0.0f;
		}

		ClearHistory();

        // AllIn was just cleared for every seat, so this counts only seats holding at least 0.01.
        if (!AreTwoOrMorePlayersLeft())
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
            return;
        }

		
		// move dealer button position
		bool goodDealButtonIndex = false;


		// Tries at most one full turn of the table, wrapping 3 to 0. Starting from 2 after a new
		// game, the first step reaches seat 3 and keeps it if that seat has chips, otherwise moves
		// on to 0, 1 and so on.
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_currentDealerButtonPositionIndex++;

			if( _currentDealerButtonPositionIndex > 3 )
			{
				_currentDealerButtonPositionIndex = 0;
			}

			if( _joinedPlayers[_currentDealerButtonPositionIndex].GetComponent<PokerPlayer>().Score > 0.0f )
			{
				PositionDealerButton(_currentDealerButtonPositionIndex);
				goodDealButtonIndex = true;
				break;
			}
		}

		// No seat with chips found in the full loop ends the game instead of dealing.
		if( !goodDealButtonIndex )
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
			return;
		}
		
		// set the dealer turn index to current dealer button position index
		_currentPlayerTurnIndex = _currentDealerButtonPositionIndex;

        _guiShowPlayerAmount = false;
        _guiShowGameMessageArea = false;
        _guiShowShowdownList = false;
        _guiShowTotalPotAmount = false;
        _guiShowOptionsMenu = false;
        _guiShowHint = false;
        _guiShowArcadeScore = true;
		
		// One empty row per seat; the showdown passes overwrite these rows by index.
		_msgShowdownLines.Clear();
		for (int x = 0; x < _joinedPlayers.Count; x++)
		{
			_msgShowdownLines.Add(string.Empty);
		}

		_msgGame = string.Empty;
		_msgPotAmount = string.Empty;
		_msgHint = string.Empty;
		_msgBetDecision = string.Empty;
		
		_gameMsgWidth = (int)(Screen.width * 0.55F);
		
		
		// move to next state
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerShuffle;
	}

	/// <summary>
	/// Builds a random dealing order by copying the deck and repeatedly moving a uniformly chosen
	/// card into _dealerCards; Random.Range with int arguments excludes the upper bound, so every
	/// index from 0 to Count - 1 can be drawn.
	/// </summary>
	private void DoDealerShuffle()
	{
		_dealerCards.Clear();
		_bufferCards.Clear();
		
		// dealer holds original deck
		for( int z = 0; z < _cards.Count; z++ )
		{
			_bufferCards.Add(_cards[z]);
		}
		
		int i;
		
		// With a 52-card deck this runs 52 times, each pass shrinking the buffer by one, and
		// produces a random permutation.
		while( _bufferCards.Count > 0 )
		{
			i = UnityEngine.Random.Range(0, _bufferCards.Count);
			
			_dealerCards.Add(_bufferCards[i]);
			
			_bufferCards.RemoveAt(i);
		}

		_bufferCards.Clear();
		
		//.. "showing" the cards locations on the table
		GameObject nextcc0 =  GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/CardLocations/CardDeckStart_0");
		// Lays the whole shuffled deck out in a row from the deck start marker so it is visible
		// before dealing.
		PositionCardsInALine(ref nextcc0, ref _dealerCards);

        // do states and message for shuffle
        StartCoroutine(ShuffleMessage());

		// stay in this state (skip? usually needs cycles)
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}

    /// <summary>
    /// Shows the shuffle message, plays the shuffle sound three times and waits four times
    /// _dealerDelay2 in all (2.4 s at Normal speed) before moving on to the blinds.
    /// </summary>
    IEnumerator ShuffleMessage()
    {
        GameObject nextshufflesoundsource = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/DealerDeckAreaShuffleSoundSource");
        AudioSource nextaudiosource = nextshufflesoundsource.GetComponent<AudioSource>();

        _guiShowGameMessageArea = true;
        _msgGame = "Dealer: shuffling...";
        nextaudiosource.Play();

        _guiShowPlayerAmount = false;
        _guiShowOptionsMenu = false;

        yield return new WaitForSeconds(_dealerDelay2);

        nextaudiosource.Play();
        yield return new WaitForSeconds(_dealerDelay2);
        nextaudiosource.Play();
        yield return new WaitForSeconds(_dealerDelay2);

        yield return new WaitForSeconds(_dealerDelay2);
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerCollectSmallBlindBigBlindBets;
    }

	private void DoDealerCollectSmallBlindBigBlindBets()
	{
        StartCoroutine(CollectSmallBlindBigBlindBets());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}

	/// <summary>
	/// Posts the small and big blinds from the two eligible seats after the button, adds them to
	/// the pot, marks every non-all-in seat as owing the big blind, then moves on to dealing.
	/// </summary>
	IEnumerator CollectSmallBlindBigBlindBets()
	{
        PokerPlayer nextpokerplayer = null;
		float nextbet = 0.0f;
		AudioSource nextaudiosource = null;

		GetAudioSourceFromPokerTable(ref nextaudiosource, "PokerChipsAreaSoundSource");
		
		_guiShowPlayerAmount = false;
		_guiShowTotalPotAmount = false;
		_guiShowOptionsMenu = false;
		
		// The game can end here before any blind is posted if fewer than two seats hold chips.
		if( !AreTwoOrMorePlayersLeft() )
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
			
			yield break;
		}
		
		// Every seat earns 50 arcade points before the small blind and another 50 before the big
		// blind.
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_joinedPlayers[z].GetComponent<PokerPlayer>().ArcadeScore += 50.0f;
		}
		
		
		PointToNextPlayer(ref nextpokerplayer);
		
		nextbet = _smallBlindAmount;
		
		// A seat that cannot post the blind and keep at least 0.01 is set to zero, yet the full
		// blind is still added to the pot. For example, a score of 3 against a blind of 5 leaves
		// the score at 0 and adds 5 to the pot.
		if( (nextpokerplayer.Score - nextbet) < 0.01f )
		{
			nextpokerplayer.Score = 0.0f;
			
			_currentPotAmount += nextbet;
			
			_msgGame = nextpokerplayer.Name + " is out, dealer posts small blind bet";
			
			yield return PlayerOutMessage(_msgGame);

			yield return new WaitForSeconds(_dealerDelay2 * 1.65f);
		
			// Pocket cards were cleared at the new round and none are dealt yet, so
			// DropCardsAfterFoldOrZero finds no cards to move here and only waits.
			_currentPlayerBetting = nextpokerplayer;
			
			yield return StartCoroutine(DropCardsAfterFoldOrZero());
		}
		else
		{
			// The poster pays from their score, earns 100 arcade points, and is flagged so the
			// blind can be refunded after they act in round 1.
			nextpokerplayer.Score -= nextbet;
			nextpokerplayer.ArcadeScore += 100.0f;
			nextpokerplayer.MadeSmallBlindBet = true;
			
			_currentPotAmount += nextbet;
			
			nextaudiosource.Play();
			
			_msgGame = nextpokerplayer.Name + " posts ";
			_msgGame += "$" + nextbet + " small blind bet ";

            nextpokerplayer.NameTag.active = true;

            yield return new WaitForSeconds(_dealerDelay2 * 1.65f);

            nextpokerplayer.NameTag.active = false;
		}

		
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_joinedPlayers[z].GetComponent<PokerPlayer>().ArcadeScore += 50.0f;
		}
		
		if( !AreTwoOrMorePlayersLeft() )
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
			
			yield break;
		}
		
		
		PointToNextPlayer(ref nextpokerplayer);
		
		// With the reset values the big blind is 5 * 2 = 10.
		nextbet = _smallBlindAmount * _bigBlindFactor;
		
		if( (nextpokerplayer.Score - nextbet) < 0.01f )
		{
			nextpokerplayer.Score = 0.0f;
			
			_currentPotAmount += nextbet;
			
			_msgGame = nextpokerplayer.Name + " is out, dealer posts big blind bet";
			
			yield return PlayerOutMessage(_msgGame);

			yield return new WaitForSeconds(_dealerDelay2 * 1.65f);
		
			_currentPlayerBetting = nextpokerplayer;
			
			yield return StartCoroutine(DropCardsAfterFoldOrZero());
		}
		else
		{
			nextpokerplayer.Score -= nextbet;
			nextpokerplayer.ArcadeScore += 100.0f;
			nextpokerplayer.MadeBigBlindBet = true;
			
			_currentPotAmount += nextbet;
			
			nextaudiosource.Play();
			
			_msgGame = nextpokerplayer.Name + " posts ";
			_msgGame += "$" + nextbet + " big blind bet ";

            nextpokerplayer.NameTag.active = true;

            yield return new WaitForSeconds(_dealerDelay2 * 1.65f);

            nextpokerplayer.NameTag.active = false;
		}
		
		// BetUpdate(10) adds 10 to RoundActAmount and sets RoundActPending for every non-all-in
		// seat, including both blind posters, so each owes the big blind at the start of preflop.
		_lastBetAmount = _smallBlindAmount * _bigBlindFactor;
		BetUpdate(nextbet);

		
		if( !AreTwoOrMorePlayersLeft() )
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
			
			yield break;
		}

		// Marks preflop as the current betting round for the blind refund and the CanCheck setup
		// in DoBettingRound.
		_bettingRoundNumber = 1;

		_currentPokerDealerControllerState = PokerDealerControllerState.DealerServeCards;
	}

	private void DoDealerServeCards()
	{
		StartCoroutine(ServeCards());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Deals two pocket cards to each active seat in two passes, taking each from the top of the
	/// shuffled deck and placing it face down at that seat's marker with a sound.
	/// </summary>
	IEnumerator ServeCards()
	{
        PokerPlayer nextpokerplayer =  null;
        GameObject nextobject =  null;
        GameObject nextseat =  null;
        PlayCard nextplaycard =  null;
        AudioSource nextaudiosource =  null;
        string nextstringlocation = string.Empty;

		nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";
		
		_guiShowGameMessageArea = false;
		_guiShowHint = false;
		_guiShowPlayerAmount = false;
		_guiShowTotalPotAmount = false;
		_guiShowOptionsMenu = false;
		
		// order starts one left of the dealer button going counter-clockwise
		_currentPlayerTurnIndex = _currentDealerButtonPositionIndex - 1;

		// then loop around to index 3 if less than zero
		if( _currentPlayerTurnIndex < 0 )
		{
			_currentPlayerTurnIndex = 3;
		}
		
		int dealround = 0;
		
		// Each outer pass gives one card to every active seat; the active count is read again on
		// every inner step.
		for( int x = 0; x < HOLDEM_POCKET_CARD_COUNT; x++ )
		{
			for( int z = 0; z < NumberOfActivePlayers(); z++ )
			{
				PointToNextPlayer(ref nextpokerplayer);
				
				nextseat = nextpokerplayer.Seat;
				
				nextplaycard = _dealerCards[0];
				nextpokerplayer.GetPocketCards().Add(nextplaycard);
				_dealerCards.RemoveAt(0);

                // The pass number selects the FaceDown_0 or FaceDown_1 marker under the seat's
                // name.
                if (dealround == 0)
                {
                    nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceDown_0");
                }
                else if (dealround == 1)
                {
                    nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceDown_1");
                }

				nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
				nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
				
				GetAudioSourceFromPokerTable(ref nextaudiosource, nextseat.name + "SoundSource");
				nextaudiosource.Play();					
				
				yield return new WaitForSeconds(_dealerDelay1);
			}
			dealround++;
		}

		yield return new WaitForSeconds(_dealerDelay1_H + _dealerDelay1);

		_currentPokerDealerControllerState = PokerDealerControllerState.DealerPlayersCanPickupCards;
	}


	// implementing the state for 'dealer deal players cards'
	private void DoDealerPlayersCanPickupCards()
	{
		StartCoroutine(PickUpCards());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Moves every active seat's two pocket cards from the face-down markers to the face-up
	/// markers, seat by seat with a sound, then starts the preflop betting round.
	/// </summary>
	IEnumerator PickUpCards()
	{
        PokerPlayer nextpokerplayer = null;
		GameObject nextobject =  null;
		GameObject nextseat =  null;
		PlayCard nextplaycard =  null;
		AudioSource nextaudiosource = null;
		string nextstringlocation = string.Empty;
		
		nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";

        // The dealer name tag is hidden from pick-up until a showdown, a human fold or a human
        // all-in shows it again.
        _dealerNameTagGO.GetComponent<MeshRenderer>().enabled = false;

		_guiShowGameMessageArea = false;
		_guiShowHint = false;
		_guiShowPlayerAmount = false;
		_guiShowTotalPotAmount = false;
		_guiShowOptionsMenu = false;
		
		// order starts one left of the dealer button going counter-clockwise
		_currentPlayerTurnIndex = _currentDealerButtonPositionIndex - 1;

		// then loop around to index 3 if less than zero
		if( _currentPlayerTurnIndex < 0 )
		{
			_currentPlayerTurnIndex = 3;
		}
		
		// Each active seat must already hold two pocket cards here, because both indexes are read.
		for( int z = 0; z < NumberOfActivePlayers(); z++ )
		{
			PointToNextPlayer(ref nextpokerplayer);
			
			nextseat = nextpokerplayer.Seat;
			
			// face down = to player (up)
			nextplaycard = nextpokerplayer.GetPocketCards()[0];
			nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceUp_0");
			nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
			nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;

			nextplaycard = nextpokerplayer.GetPocketCards()[1];
			nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceUp_1");
			nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
			nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
			
			GetAudioSourceFromPokerTable(ref nextaudiosource, nextseat.name + "SoundSource");
			nextaudiosource.Play();	
			
			yield return new WaitForSeconds(_dealerDelay1);
		}
		
		yield return new WaitForSeconds(_dealerDelay1_H);
		
		// next state is BettingRound
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerPreFlopBettingRound;
	}
	

	// implementing the state for 'preflop betting round'
	private void DoDealerPreFlopBettingRound()
	{
		// DoBettingRoundComplete reads this label to choose the flop deal next.
		_currentBettingRound = "PreFlopRound";
			
		StartCoroutine(DoBettingRound());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Shared setup for all four betting rounds: it resets the turn counter, tells computer players
	/// a new round has started, sets CanCheck and pending flags, and then either ends the game or
	/// hands off to the action request state.
	/// </summary>
	IEnumerator DoBettingRound()
	{
        PokerPlayer pokerplayerbetting = null;
		
		_guiShowGameMessageArea = false;
		_guiShowPlayerAmount = false;
		_guiShowTotalPotAmount = false;
		_guiShowOptionsMenu = false;

		// order starts one left of the dealer button going counter-clockwise
		_currentPlayerTurnIndex = _currentDealerButtonPositionIndex;
		
		// start at first person
		_playerTurnNumber = 1;

		// the computer players count their raises afresh each betting round
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			if( _joinedPlayers[z].GetComponent<PokerPlayer>().IsNPC )
			{
				_joinedPlayers[z].GetComponent<PokerNPCController>().NewBettingRound();
			}
		}

		yield return new WaitForSeconds(_dealerDelay1);

		// set some personal flags
		if( _bettingRoundNumber == 1 )
		{
			for( int z = 0; z < _joinedPlayers.Count; z++ )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().CanCheck = false;
			}

			if( NumberOfActivePlayers() > 2)
			{
				// note: PreFlop, skip over small and big blind bet folks here
				PointToNextPlayer(ref pokerplayerbetting);
				PointToNextPlayer(ref pokerplayerbetting);

			}
			else
				if( NumberOfActivePlayers() == 2)
				{
					// if only two players, just skip small blind
					PointToNextPlayer(ref pokerplayerbetting);
				}
		}
		else
		{
			// flag for first player
			for( int z = 0; z < _joinedPlayers.Count; z++ )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().CanCheck = true;
			}

			for( int z = 0; z < _joinedPlayers.Count; z++ )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActPending = false;
			}

			for( int z = 0; z < _joinedPlayers.Count; z++ )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActAmount = 0.0f;
			}
		}

		// Defaults to 10 so that, without a human seat, the broke-human test below cannot end the
		// game.
		bool nextlocalplayerallin = false;
		float nextlocalplayercurrentscore = 10.0f;

		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			if( !_joinedPlayers[z].GetComponent<PokerPlayer>().IsNPC )
			{
				if( _joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == true )
				{
					nextlocalplayerallin = true;
				}

				nextlocalplayercurrentscore = _joinedPlayers[z].GetComponent<PokerPlayer>().Score;
			}
		}

		
		// The game ends if fewer than two seats hold chips or are all-in, or if the human is
		// neither all-in nor holding at least 0.01.
		if( !AreTwoOrMorePlayersLeft() )
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
		}
		else
			if(!nextlocalplayerallin && nextlocalplayercurrentscore < 0.01f)
			{
				_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
			}
			else
			{
				_currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundActionRequest;
			}
	}

	// called after all other player's turns handled
	IEnumerator BettingRoundActionRequestProcessMessage()
	{
		AudioSource nextaudiosource = null;		
		GetAudioSourceFromPokerTable(ref nextaudiosource, "PokerChipsAreaSoundSource");

		_guiShowGameMessageArea = true;

		// && binds tighter than ||, so this reads as (not all-in and broke) or folded; the same
		// grouping appears in every seat test below. Such a seat gets its own seat sound instead
		// of the chip sound.
		if( !_currentPlayerBetting.AllIn && _currentPlayerBetting.Score < 0.01f || _currentPlayerBetting.HasFolded )
		{
			GetAudioSourceFromPokerTable(ref nextaudiosource, _currentPlayerBetting.Seat.name + "SoundSource");
			nextaudiosource.Play();

			GetAudioSourceFromPokerTable(ref nextaudiosource, "PokerChipsAreaSoundSource");
		}
		else
		{
			nextaudiosource.Play();
		}
			
		_currentPlayerBetting.NameTag.active = true;
			
		// At Normal speed the pause is 0.6 * 1.5 + 0.3 = 1.2 s.
		yield return new WaitForSeconds((_dealerDelay2 * 1.5f) + _dealerDelay1);

		_currentPlayerBetting.NameTag.active = false;
		_currentPlayerBetting.CanLookAround = false;
				
		// Example: four active seats that have all checked give 4 == 4, so the machine goes
		// straight to DealerShowdown, which then treats the hand as a free round.
		if( _numberOfChecks == NumberOfActivePlayers() )
		{
			// no bet round? show down
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerShowdown;
		}
		else
		if( _numberOfAllIns >= (NumberOfActivePlayers() - 1))
		{
			// all the NA (not all-in) players played
			_currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundComplete;
		}
		else
		if(NoMoreActPending())
		{
			// complete round (no 'act' pending)
			_currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundComplete;
		}
		else
		{
			// Only the turn counter advances here. DoBettingRoundActionRequest moves the seat
			// index itself through PointToNextPlayerNA.
			// move to next player
			_playerTurnNumber++;
			
			_currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundActionRequest;
		}
	}

    // implementing the state for 'dealer notify player to take their turn'
    private void DoBettingRoundActionRequest()
    {
        PokerPlayer nextpokerplayer = null;


        _guiShowGameMessageArea = false;

        // jump to next player
        PointToNextPlayerNA(ref nextpokerplayer);

        // The player component sets this back to true when it has decided, and DoBettingRoundWait
        // polls for that.
        nextpokerplayer.CurrentDecisionCompleted = false;

        // send start turn request to player, eventually jumps turn (client driven)
        _currentPlayerBetting = nextpokerplayer;

        // show GUI for human player because we are starting players turn
        if ((!nextpokerplayer.IsNPC) && (!nextpokerplayer.AllIn))
        {
            _guiShowPlayerAmount = true;
            _guiShowTotalPotAmount = true;
        }

        // the player decides, the decision is read in a later state
        nextpokerplayer.TurnRequest();

        _currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundWait;
    }

    // implementing the state for we're waiting for response from player
    private void DoBettingRoundWait()
    {
        // the decision is updated by the corresponding player GameObject, NOTE: waits forever until the player completes
        if (_currentPlayerBetting.CurrentDecisionCompleted)
        {
            // GUI stuff
            _guiShowGameMessageArea = true;
            _guiShowPlayerAmount = false;
            _guiShowOptionsMenu = false;
            _guiShowTotalPotAmount = true;
            
            _currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundActionRequestProcess;
        }
        else
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.BettingRoundWait;
        }
    }

    // implementing the state for real world dealer physically taking action
    private void DoBettingRoundActionRequestProcess()
    {
        // The decision is read once here and passed by value, so later changes on the player do
        // not affect this call.
        PokerPlayer.PokerPlayDecision decision = _currentPlayerBetting.CurrentBettingDecision;

        StartCoroutine(ProcessBettingDecision(decision));

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;

    }

    // implementing the state for 'betting round activity complete'
    private void DoBettingRoundComplete()
    {
        _guiShowGameMessageArea = false;
        _guiShowPlayerAmount = false;
        _guiShowTotalPotAmount = false;
        _guiShowOptionsMenu = false;

        _lastBetAmount = 5.0f;

        if (!AreTwoOrMorePlayersLeft())
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
            return;
        }
        uint u = 0;

        for (int z = 0; z < _joinedPlayers.Count; z++)
        {
            if (!(_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn) && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f ||
                _joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded)
            {
                u++;
            }
        }

        // With four seats, three broke-or-folded seats leaves exactly one, who wins without a
        // showdown reveal.
        if (u == 3)
        {
            // only one'll show
            _isSingleShowdown = true;
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerShowdown;
            return;
        }

        _numberOfChecks = 0;

        // next round
        _bettingRoundNumber++;

        // Preflop leads to the flop deal, the second round to the turn, the third to the river and
        // the fourth to showdown; any other label parks the machine in DealerIdle.
        if (_currentBettingRound == "PreFlopRound")
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerDealCommunityCards;
        }
        else
            if (_currentBettingRound == "SecondRound")
            {
                _currentPokerDealerControllerState = PokerDealerControllerState.DealerDealFourthCard;
            }
            else
                if (_currentBettingRound == "ThirdRound")
                {
                    _currentPokerDealerControllerState = PokerDealerControllerState.DealerDealFifthCard;
                }
                else
                    if (_currentBettingRound == "FourthRound")
                    {
                        _currentPokerDealerControllerState = PokerDealerControllerState.DealerShowdown;
                    }
                    else
                    {
                        // stay in this state, something's wrong...
                        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
                    }
    }

    /// <summary>
    /// Records the decision, applies the table's override rules, moves chips between the acting
    /// seat and the pot, refunds a round-1 blind, and then hands off to
    /// BettingRoundActionRequestProcessMessage.
    /// </summary>
    IEnumerator ProcessBettingDecision(PokerPlayer.PokerPlayDecision decision)
    {
        // locals
        float nextbet = 0.0f;
        uint numelim = 0;

        _msgBetDecision = string.Empty;
        _msgGame = string.Empty;

        // add to history
        _historyPlayDecision.Add(decision);

        // The amount recorded is the raise amount for a raise, the whole score before payment for
        // an all-in, and 0 for anything else.
        if (decision == PokerPlayer.PokerPlayDecision.PokerPlayRaise)
        {
            _historyPlayRaiseAmount.Add(_currentPlayerBetting.CurrentRaiseAmount);
        }
        else
        if (decision == PokerPlayer.PokerPlayDecision.PokerPlayAllIn)
        {
            _historyPlayRaiseAmount.Add(_currentPlayerBetting.Score);
        }
        else
        {
            _historyPlayRaiseAmount.Add(0.0f);
        }

        _currentPlayerBetting.HistoryLastPlay = decision;

        _historyPlayerName.Add(_currentPlayerBetting.Name);
        _historyPlayerScore.Add(_currentPlayerBetting.Score);
        _historyPlayRoundNumber.Add(_bettingRoundNumber);
        _historyPlayTurnNumber.Add(_playerTurnNumber);

        float maxallinamount = Mathf.Ceil(_defaultPlayerStartAmount / 2);

        // player AI rules chewing - for max all-in amount rule
        if (decision == PokerPlayer.PokerPlayDecision.PokerPlayAllIn)
        {
            if ((_currentPlayerBetting.Score > maxallinamount) && (!_currentPlayerBetting.AllIn) && (decision == PokerPlayer.PokerPlayDecision.PokerPlayAllIn))
            {
                if (_currentPlayerBetting.CanCheck)
                {
                    decision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _currentPlayerBetting.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _currentPlayerBetting.CurrentRaiseAmount = 5.0f;
                    _currentPlayerBetting.HistoryLastPlay = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _msgGame = "Dealer: Maximum allowed 'all in' amount is $" + maxallinamount + ", changing to open ($5)";

                    yield return new WaitForSeconds(3.0f);
                }
                else
                {
                    decision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _currentPlayerBetting.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _currentPlayerBetting.CurrentRaiseAmount = 50.0f;
                    _currentPlayerBetting.HistoryLastPlay = PokerPlayer.PokerPlayDecision.PokerPlayRaise;
                    _msgGame = "Dealer: Maximum allowed 'all in' amount is $" + maxallinamount + ", changing to max bet ($50)";

                    yield return new WaitForSeconds(3.0f);
                }
            }
        }

        numelim = 0;

        // player AI rules chewing - for not folding when you're only one of last 2 players
        if (decision == PokerPlayer.PokerPlayDecision.PokerPlayFold)
        {
            for (int i = 0; i < _joinedPlayers.Count; i++)
            {
                if (!_joinedPlayers[i].GetComponent<PokerPlayer>().AllIn && _joinedPlayers[i].GetComponent<PokerPlayer>().Score < 0.01f || 
                    _joinedPlayers[i].GetComponent<PokerPlayer>().HasFolded)
                {
                    numelim++;
                }
            }

            if (numelim == 3)
            {
                decision = PokerPlayer.PokerPlayDecision.PokerPlayCall;
                _currentPlayerBetting.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayCall;
                _currentPlayerBetting.HistoryLastPlay = PokerPlayer.PokerPlayDecision.PokerPlayCall;
                _msgGame = "Dealer: Can't fold, you won?!, changing to call";

                yield return new WaitForSeconds(5.0f);
            }
        }


        // player AI rules chewing - for not betting when you're in a showdown pot
        if (_numberOfAllIns >= (NumberOfActivePlayers() -1))
        {
            _msgBetDecision = " everyone else is all-in ";
            _msgGame = _msgBetDecision;
            decision = PokerPlayer.PokerPlayDecision.PokerPlayNull;
            _currentPlayerBetting.CurrentBettingDecision = PokerPlayer.PokerPlayDecision.PokerPlayNull;
            _currentPlayerBetting.HistoryLastPlay = PokerPlayer.PokerPlayDecision.PokerPlayNull;
        }





        switch(decision)
        {
            // A check sets CanCheck for everyone and calls BetUpdate(0), which marks every
            // non-all-in seat as pending without adding to what they owe, so a round of pure
            // checks ends through the check count rather than through NoMoreActPending.
            case PokerPlayer.PokerPlayDecision.PokerPlayCheck:
                _msgBetDecision = " checks ";
                _msgGame = _currentPlayerBetting.Name + _msgBetDecision;
                
                _currentPlayerBetting.ArcadeScore += 50.0f;


                _currentPlayerBetting.RoundActAmount = 0.0f;
                for (int i = 0; i < _joinedPlayers.Count; i++)
                {
                    _joinedPlayers[i].GetComponent<PokerPlayer>().CanCheck = true;
                }
                BetUpdate(0.0f);
                _numberOfChecks++;
                _currentPlayerBetting.HistoryLastPlayAmount = 0.0f;
            break;

            // A fold only marks HasFolded and moves no chips; when the folding seat could check,
            // BetUpdate(0) re-marks every non-all-in seat as pending.
            case PokerPlayer.PokerPlayDecision.PokerPlayFold:
                _msgBetDecision = " folds ";
                _msgGame = _currentPlayerBetting.Name + _msgBetDecision;
                
                nextbet = _currentPlayerBetting.RoundActAmount;

                _currentPlayerBetting.HasFolded = true;

                if (_currentPlayerBetting.CanCheck)
                {
                    BetUpdate(0.0f);
                }

                numelim = 0;

                // player AI rules chewing - for not folding when you're only one of last 2 players
                for (int i = 0; i < _joinedPlayers.Count; i++)
                {
                    if (!_joinedPlayers[i].GetComponent<PokerPlayer>().AllIn && _joinedPlayers[i].GetComponent<PokerPlayer>().Score < 0.01f ||
                        _joinedPlayers[i].GetComponent<PokerPlayer>().HasFolded)
                    {
                        numelim++;
                    }
                }

                // Once three seats are out, nobody is allowed to check any more.
                if (numelim == 3)
                {
                    for (int i = 0; i < _joinedPlayers.Count; i++)
                    {
                        _joinedPlayers[i].GetComponent<PokerPlayer>().CanCheck = false;
                    }
                }

                // for 'skip speed control' so we can see player cards after folding
                if (!_currentPlayerBetting.IsNPC)
                {
                    SetGameSpeed(PokerDealerGameSpeed.SkipFast);
                    _dealerNameTagGO.GetComponent<MeshRenderer>().enabled = true;
                }

                // Yielding the IEnumerator runs the message wait to completion before the cards
                // are dropped.
                yield return PlayerOutMessage(_msgGame);

                yield return StartCoroutine(DropCardsAfterFoldOrZero());
                _currentPlayerBetting.HistoryLastPlayAmount = 0.0f;
            break;

            // A call pays what the seat owes in this round, held in RoundActAmount, and clears the
            // seat's pending flag.
            case PokerPlayer.PokerPlayDecision.PokerPlayCall:
                _msgBetDecision = " calls ";
                _msgGame = _currentPlayerBetting.Name + _msgBetDecision;
                
                nextbet = _currentPlayerBetting.RoundActAmount;
                _currentPlayerBetting.RoundActPending = false;

                // When paying would leave less than 0.01, the score is set to 0 and the pot is
                // left unchanged. For example, a score of 8 owing 10 ends at 0 with nothing added.
                if( (_currentPlayerBetting.Score - nextbet) < 0.01f )
                {
                    _currentPlayerBetting.Score = 0.0f;
                    _msgGame = _currentPlayerBetting.Name + " is out";

                    yield return PlayerOutMessage(_msgGame);

                    yield return StartCoroutine(DropCardsAfterFoldOrZero());
                }
                else
                {

                    _currentPlayerBetting.ArcadeScore += 50.0f;

                    _currentPlayerBetting.Score -= nextbet;

                    // pot update
                    _currentPotAmount += nextbet;

                    _currentPlayerBetting.RoundActAmount -= nextbet;
                }
                _currentPlayerBetting.HistoryLastPlayAmount =  nextbet;
                break;


            // A raise pays what is owed plus the raise. For example, owing 10 and raising 20 takes
            // 30 from the score and adds 30 to the pot.
            case PokerPlayer.PokerPlayDecision.PokerPlayRaise:
                _lastBetAmount = _currentPlayerBetting.CurrentRaiseAmount;

                nextbet = _currentPlayerBetting.RoundActAmount + _currentPlayerBetting.CurrentRaiseAmount;

                bool isopen = false;

                // A raise made while checking was still allowed is announced as opening the
                // betting rather than raising it.
                if( _currentPlayerBetting.CanCheck )
                {
                    isopen = true; // also we know we can remove 'checkmark' for all bettors here
                }

                for( int c = 0; c < _joinedPlayers.Count; c++ )
                {
                    _joinedPlayers[c].GetComponent<PokerPlayer>().CanCheck = false;
                }					
                
                // A seat that cannot afford the raise and keep 0.01 is set to zero and has its
                // cards dropped, with nothing added to the pot.
                if( (_currentPlayerBetting.Score - nextbet) < 0.01f )
                {
                    _currentPlayerBetting.RoundActPending = false;
                    _currentPlayerBetting.Score = 0.0f;
                    _currentPlayerBetting.RoundActAmount = 0.0f;
                    
                    _msgGame = _currentPlayerBetting.Name + " is out";

                    yield return PlayerOutMessage(_msgGame);

                    yield return StartCoroutine(DropCardsAfterFoldOrZero());
                }
                else
                {
                    // update bets for round
                    BetUpdate(_currentPlayerBetting.CurrentRaiseAmount);
                    // a bet ends the checking
                    _numberOfChecks = 0;

                    _currentPlayerBetting.RoundActPending = false;
                    _currentPlayerBetting.ArcadeScore += 200.0f;
                    
                    _currentPlayerBetting.Score -= nextbet;

                    // pot update
                    _currentPotAmount += nextbet;

                    _currentPlayerBetting.RoundActAmount = 0.0f;

                    if( isopen )
                    {
                        _msgBetDecision += " opens bet ";
                    }
                    else
                    {
                        _msgBetDecision += " raises bet ";
                    }

                    _msgGame = _currentPlayerBetting.Name + _msgBetDecision;

                    if( isopen )
                    {
                        _msgGame += "with $" + _currentPlayerBetting.CurrentRaiseAmount.ToString();
                    }
                    else
                    {
                        _msgGame += "by $" + _currentPlayerBetting.CurrentRaiseAmount.ToString();
                    }

                            
                    yield return PlayerOutMessage(_msgGame);
                }
                _currentPlayerBetting.HistoryLastPlayAmount =  _currentPlayerBetting.CurrentRaiseAmount;
            break;


            // An all-in pays the whole score, records it as AllInAmount for the showdown payout,
            // and adds the full amount to what every other non-all-in seat owes.
            case PokerPlayer.PokerPlayDecision.PokerPlayAllIn:
                _lastBetAmount = _currentPlayerBetting.Score;
                    
                nextbet = _currentPlayerBetting.Score;
                _currentPlayerBetting.AllIn = true;
                _currentPlayerBetting.AllInAmount = nextbet;

                // Any all-in above 100 sets the flag, which stays set until the showdown finishes
                // or a new round starts.
                if (_lastBetAmount > 100.0f)
                {
                    _allInRedFlag = true;
                }

                BetUpdate(nextbet);
                _numberOfChecks = 0;
            
                _currentPlayerBetting.RoundActPending = false;

                _currentPlayerBetting.Score = 0.0f;

                // pot update
                _currentPotAmount += nextbet;


                _currentPlayerBetting.RoundActAmount = 0.0f;

                _msgBetDecision += " is all-in ";

                _msgGame = _currentPlayerBetting.Name + _msgBetDecision;
                _msgGame += "with $" + nextbet.ToString();
            

                // This count feeds the test that closes the betting round once at most one seat is
                // not all-in.
                _numberOfAllIns++;

                _currentPlayerBetting.HistoryLastPlayAmount =  nextbet;
            
                // for 'skip speed control' so we can see winning player cards after battle
                if(!_currentPlayerBetting.IsNPC)
                {
                    SetGameSpeed(PokerDealerGameSpeed.SkipFast);
                    _dealerNameTagGO.GetComponent<MeshRenderer>().enabled = true;
                }
            break;

            // Only a message is set; no chips or flags change.
            case PokerPlayer.PokerPlayDecision.PokerPlayAllInCheck:
                _msgBetDecision = " (all-in pass) ";
                _msgGame = _currentPlayerBetting.Name + _msgBetDecision;
            break;
            
            case PokerPlayer.PokerPlayDecision.PokerPlayNull:
            break;
           
            default:
            break;
        }

		// After the human acts, the "Required" figure on screen goes back to zero.
		if(!_currentPlayerBetting.IsNPC)
		{			
			_localPlayerRoundActAmount = 0.0f;
		}

		// In the first betting round, a player who posted a blind and is still in after acting
		// gets the blind back from the pot, once. Example: small blind 5, so score +5 and pot -5. Big
		// blind 5 * 2 = 10, so score +10 and pot -10.
		if(_currentPlayerBetting.Score > 0.01f && !_currentPlayerBetting.AllIn && !_currentPlayerBetting.HasFolded)
		{
			// defaulting to 5 for now
			if(( _bettingRoundNumber == 1 ) && ( _currentPlayerBetting.MadeSmallBlindBet == true ))
			{
				_currentPlayerBetting.Score +=  _smallBlindAmount;
				_currentPotAmount -= _smallBlindAmount;
				_currentPlayerBetting.MadeSmallBlindBet = false;
			}

			if(( _bettingRoundNumber == 1 ) && ( _currentPlayerBetting.MadeBigBlindBet == true ))
			{
				_currentPlayerBetting.Score +=  _smallBlindAmount * _bigBlindFactor;
				_currentPotAmount -= _smallBlindAmount * _bigBlindFactor;
				_currentPlayerBetting.MadeBigBlindBet = false;
			}
		}

		StartCoroutine(BettingRoundActionRequestProcessMessage());
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
    }
				
	// drop hand cards
	IEnumerator DropCardsAfterFoldOrZero()
	{
        GameObject nextseat = null;
        GameObject nextobject = null;
        PlayCard nextplaycard = null;
        string nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";

		if( _currentPlayerBetting.GetPocketCards().Count > 0 )
		{
			nextseat = _currentPlayerBetting.Seat;
			
			// face down = to player (up)
			nextplaycard = _currentPlayerBetting.GetPocketCards()[0];
			nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceDown_0");
			nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
			nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
			
			nextplaycard = _currentPlayerBetting.GetPocketCards()[1];
			nextobject = GameObject.Find(nextstringlocation + nextseat.name + "FaceDown_1");
			nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
			nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		}
		
		yield return new WaitForSeconds (_dealerDelay1);
	}

	/// <summary>
	/// Shows the message and waits 2 * _dealerDelay2 + _dealerDelay1, which is 1.5 s at Normal
	/// speed.
	/// </summary>
	IEnumerator PlayerOutMessage(string outmessage)
	{
		_msgGame = outmessage;

		yield return new WaitForSeconds(_dealerDelay2);

		yield return new WaitForSeconds(_dealerDelay2);


		yield return new WaitForSeconds(_dealerDelay1);
	}

	// implementing the state for 'dealing the hand community cards'
	private void DoDealerDealCommunityCards()
	{
		// community cards, set community states
		StartCoroutine(DealCommunityCards());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	// dealer deals cards like so ( 1, 2, 3, x4, 5 ) (where x is the burnt card)
	IEnumerator DealCommunityCards()
	{
		GameObject nextobject = null;
		PlayCard nextplaycard = null;
		AudioSource nextaudiosource = null;
		string nextstringlocation = string.Empty;
		nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";

		GetAudioSourceFromPokerTable(ref nextaudiosource, "CommunityCardsAreaSoundSource");

        // _localPlayerGO is the human seat found in DoDealerNewGame, so this test is true for the
        // table's usual seating.
        if (!_localPlayerGO.GetComponent<PokerPlayer>().IsNPC)
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToShowdownView();
		}

		yield return new WaitForSeconds(0.05f);

		// burnt card first
		nextobject = GameObject.Find(nextstringlocation + "BurnCard_0");

		nextplaycard = _dealerCards[0];
		_dealerCards.RemoveAt(0);
		nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
		nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		nextaudiosource.Play();

		yield return new WaitForSeconds(_dealerDelay2);

		// community cards are three
		for( int x = 0; x < 3; x++ )
		{
			nextobject = GameObject.Find(nextstringlocation + "CommunityCard_" + x.ToString());
			nextplaycard = _dealerCards[0];
			_dealerCards.RemoveAt(0);
			_communityCards.Add(nextplaycard);
			nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
			nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
			nextaudiosource.Play();
			
			for( int z = 0; z < _joinedPlayers.Count; z++ )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().ArcadeScore += 50.0f;
			}

			yield return new WaitForSeconds(_dealerDelay2);
		}

		yield return new WaitForSeconds(_dealerDelay2);


		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToPocketCardView();
			_localPlayerGO.GetComponent<PokerPlayer>().CanLookAround = false;
		}

		// The flop is followed by the second betting round.
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerSecondBettingRound;
	}

	// implementing the state for 'second betting round'
	private void DoDealerSecondBettingRound()
	{
		_currentBettingRound = "SecondRound";

		StartCoroutine(DoBettingRound());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}

	// implementing the state for 'dealer deals fourth card'
	private void DoDealerDealFourthCard()
	{
		// community cards, set community states
		StartCoroutine(DealFourthCard());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Burns one card and deals the turn into the fourth community slot; every seat earns 100
	/// arcade points.
	/// </summary>
	IEnumerator DealFourthCard()
	{
		GameObject nextobject = null;
		PlayCard nextplaycard = null;
		AudioSource nextaudiosource = null;
		string nextstringlocation = string.Empty;
		nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";

		GetAudioSourceFromPokerTable(ref nextaudiosource, "CommunityCardsAreaSoundSource");
			
		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToShowdownView();
		}
		
		yield return new WaitForSeconds(0.05f);

		// burnt card
		nextobject = GameObject.Find(nextstringlocation + "BurnCard_1");
		nextplaycard = _dealerCards[0];
		_dealerCards.RemoveAt(0);
		nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
		nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		nextaudiosource.Play();

		yield return new WaitForSeconds(_dealerDelay2);

		// community cards
		nextobject = GameObject.Find(nextstringlocation + "CommunityCard_3");
		nextplaycard = _dealerCards[0];
		_dealerCards.RemoveAt(0);
		_communityCards.Add(nextplaycard);
		nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
		nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		nextaudiosource.Play();

		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_joinedPlayers[z].GetComponent<PokerPlayer>().ArcadeScore += 100.0f;
		}

		yield return new WaitForSeconds(_dealerDelay2);

		yield return new WaitForSeconds(_dealerDelay2);


		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToPocketCardView();
			_localPlayerGO.GetComponent<PokerPlayer>().CanLookAround = false;
		}

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerThirdBettingRound;
	}
	
	// implementing the state for 'third betting round'
	private void DoDealerThirdBettingRound()
	{
		_currentBettingRound = "ThirdRound";

		StartCoroutine(DoBettingRound());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}

	// implementing the state for 'dealer deals fifth card'
	private void DoDealerDealFifthCard()
	{
		// community cards, set community states
		StartCoroutine(DealFifthCard());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Burns one card and deals the river into the fifth community slot; every seat earns 200
	/// arcade points.
	/// </summary>
	IEnumerator DealFifthCard()
	{
        GameObject nextobject = null;
		PlayCard nextplaycard = null;
		AudioSource nextaudiosource = null;
		string nextstringlocation = string.Empty;
		nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";

		GetAudioSourceFromPokerTable(ref nextaudiosource, "CommunityCardsAreaSoundSource");
			
		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToShowdownView();
		}

		yield return new WaitForSeconds(0.05f);

		// burnt card
		nextobject = GameObject.Find(nextstringlocation + "BurnCard_2");
		nextplaycard = _dealerCards[0];
		_dealerCards.RemoveAt(0);
		nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
		nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		nextaudiosource.Play();

		yield return new WaitForSeconds(_dealerDelay2);

		// community cards
		nextobject = GameObject.Find(nextstringlocation + "CommunityCard_4");
		nextplaycard = _dealerCards[0];
		_dealerCards.RemoveAt(0);
		_communityCards.Add(nextplaycard);
		nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
		nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
		nextaudiosource.Play();
		
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_joinedPlayers[z].GetComponent<PokerPlayer>().ArcadeScore += 200.0f;
		}

		yield return new WaitForSeconds(_dealerDelay2);

		yield return new WaitForSeconds(_dealerDelay2);


		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToPocketCardView();
			_localPlayerGO.GetComponent<PokerPlayer>().CanLookAround = false;
		}

	    _currentPokerDealerControllerState = PokerDealerControllerState.DealerFourthBettingRound;
	}
	
	// implementing the state for 'fourth betting round'
	private void DoDealerFourthBettingRound()
	{
		_currentBettingRound = "FourthRound";

		StartCoroutine(DoBettingRound());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	// implementing the state for 'dealer final showdown'
	private void DoDealerShowdown()
	{
		StartCoroutine(Showdown());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Starts the showdown. A round where every active seat checked is settled without revealing
	/// cards; otherwise each active seat's pocket cards are turned face up, unless only one seat is
	/// left, and ranking is handed to ProcessShowdownResults.
	/// </summary>
	IEnumerator Showdown()
	{
		PokerPlayer nextpokerplayer = null;
		GameObject nextobject = null;
		GameObject nextseat = null;
		PlayCard nextplaycard = null;
		AudioSource nextaudiosource = null;
		string nextstringlocation = "PokerRoom/PokerTableMarkers/TablePlane/CardLocations/";
		
		_inShowdown = true;
		
		_gameMsgWidth = (int)(Screen.width * 0.6F);
		
		if( !_localPlayerGO.GetComponent<PokerPlayer>().IsNPC )
		{
			_localPlayerGO.GetComponent<PokerPlayerController>().SwitchCameraToShowdownViewII();
		}
		
		_msgGame = " ... ";
		
		yield return new WaitForSeconds(0.05f);
		
		// set game speed back to normal after skip
		SetGameSpeed(PokerDealerGameSpeed.Normal);
		
		
		_dealerNameTagGO.GetComponent<MeshRenderer>().enabled = true;
		
		// free round? if so finish the round without revealing cards
		if( _numberOfChecks == NumberOfActivePlayers() )
		{
			_msgGame = "Dealer: free round ";

			_guiShowPlayerAmount = false;
			_guiShowTotalPotAmount = false;
			_guiShowOptionsMenu = false;
			
			uint z = 0;
			
			while( z < NumberOfActivePlayers() )
			{
				PointToNextPlayer(ref nextpokerplayer);
				
				if( nextpokerplayer.AllIn )
				{
					nextpokerplayer.Score = nextpokerplayer.AllInAmount;
				}

				z++;
			}

			yield return new WaitForSeconds(_dealerDelay1);
						
			ProcessShowdownResultsFinalize();
			
			yield break;
		}
		
		// reveals cards, unless we know one person left (muck)
		if( !_isSingleShowdown )
		{
			for( int z = 0; z < NumberOfActivePlayers(); z++ )
			{
				PointToNextPlayer(ref nextpokerplayer);
				
				nextseat = nextpokerplayer.Seat;
				
				// face down = to player (up)
				nextplaycard = nextpokerplayer.GetPocketCards()[0];
				nextobject = GameObject.Find(nextstringlocation + nextseat.name + "Showdown_0");
				nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
				nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
				
				nextplaycard = nextpokerplayer.GetPocketCards()[1];
				nextobject = GameObject.Find(nextstringlocation + nextseat.name + "Showdown_1");
				nextplaycard.PlayCardGO.transform.position = nextobject.transform.position;
				nextplaycard.PlayCardGO.transform.rotation = nextobject.transform.rotation;
				
				GetAudioSourceFromPokerTable(ref nextaudiosource, nextseat.name + "SoundSource");
				nextaudiosource.Play();
				
				yield return new WaitForSeconds(0.9f);
			}
		}
		
		yield return new WaitForSeconds(_dealerDelay3);
		
		// we need the coroutine to end
		StartCoroutine(ProcessShowdownResults());

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// With one seat left it pays that seat and finishes. Otherwise it ranks every active seat's
	/// seven cards plus low-ace copies, stores each seat's rank and its non-kicker and kicker lists
	/// on the player, clears all staging lists, and starts the elimination passes.
	/// </summary>
	IEnumerator ProcessShowdownResults()
	{
		PokerPlayer nextpokerplayer = null;
		
		_guiShowArcadeScore = false;
		_guiShowPlayerAmount = true;
		_guiShowTotalPotAmount = true;
		_guiShowGameMessageArea = true;
		_guiShowOptionsMenu = false;
		
		// only one player left in the pot
		if( _isSingleShowdown )
		{
			PointToNextPlayer(ref nextpokerplayer);
			
			_msgGame = nextpokerplayer.Name + " wins   ";
			
			// score update
			if( nextpokerplayer.AllIn )
			{
				nextpokerplayer.Score =  nextpokerplayer.AllInAmount;
			}
			else
			{
				nextpokerplayer.Score += _currentPotAmount;
			}
			
			yield return new WaitForSeconds(_dealerDelay1);
			
			ProcessShowdownResultsFinalize();
			
			yield break;
		}

		// add each player's round cards to ranker / knockout comparer
		for( int z = 0; z < NumberOfActivePlayers(); z++ )
		{
			_totalCards.Clear();
			
			PointToNextPlayer(ref nextpokerplayer);
			
			_totalCards.Add(nextpokerplayer.GetPocketCards()[0]);
			_totalCards.Add(nextpokerplayer.GetPocketCards()[1]);
			_totalCards.Add(_communityCards[0]);
			_totalCards.Add(_communityCards[1]);
			_totalCards.Add(_communityCards[2]);
			_totalCards.Add(_communityCards[3]);
			_totalCards.Add(_communityCards[4]);

			// Adding the low-ace copies before ranking lets an ace also count as the lowest card
			// in a straight test.
			AddLowAces(_totalCards);

			// The player's own non-kicker and kicker lists are filled here and are later compared
			// directly in the elimination passes.
			_nextHandRank = CalculatePokerRankTexasHoldem(_totalCards, nextpokerplayer.GetNonKickerCards(), nextpokerplayer.GetKickerCards());
			nextpokerplayer.CurrentHandRank = _nextHandRank;

			_nextOutput = string.Empty;
			_nextOutput += nextpokerplayer.Name + " hand is " + PokerRankToString(_nextHandRank);
		}

		_totalCards.Clear();
		_lowAcesCards.Clear();
		_inPlayers.Clear();
		_eliminatedPlayers.Clear();
		_finalPlayers.Clear();
		_finalPlayersNonKickers.Clear();
		_finalPlayersKickers.Clear();

		_inPlayersNA.Clear();
		_eliminatedPlayersNA.Clear();
		_finalPlayersNA.Clear();
		_finalPlayersNonKickersNA.Clear();
		_finalPlayersKickersNA.Clear();

		StartCoroutine(ProcessShowdownResultsElimination());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}
	
	/// <summary>
	/// Main-pot pass over every seat still in, all-in or not. It keeps the seats holding the
	/// highest hand rank, then removes those beaten on non-kicker cards, then those beaten on
	/// kickers, and writes rows for all-in seats only; the non-all-in seats get their rows in the
	/// second pass.
	/// </summary>
	IEnumerator ProcessShowdownResultsElimination()
	{
		// find out who's active and inactive
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			if( _joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f || 
					_joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded )
			{
				continue;
			}

			_inPlayers.Add(_joinedPlayers[z]);
		}
		
		_numberOfFinalPlayers = _inPlayers.Count;
		
		// rank them in a new list
		_finalRanks.Clear();
		
		for( int z = 0; z < _inPlayers.Count; z++ )
		{
			_finalRanks.Add(new FinalRanks(_inPlayers[z].GetComponent<PokerPlayer>().CurrentHandRank));
		}
		
		// sorting and getting highest rank
		_finalRanks.Sort();
		_finalRanks.Reverse();

		// must be special case of this, as there'd be at least one player left?!
		if( _finalRanks.Count == 0 )
		{
			Debug.Log("No players in final showdown (all-in + not all-in)???");
			_msgGame = "No players in showdown?";
			yield return new WaitForSeconds(3);
			_msgGame = string.Empty;
		}
		else
		{
			_highestRank = _finalRanks[0].FinalRank;

			// get string version for feedback
			_sRank = PokerRankToString(_highestRank);
		}

		// separate finals and weaklings
		for( int z = 0; z < _inPlayers.Count; z++ )
		{
			if( _inPlayers[z].GetComponent<PokerPlayer>().CurrentHandRank == _highestRank )
			{
				_finalPlayers.Add(_inPlayers[z]);
			}
			else
			{
				_eliminatedPlayers.Add(_inPlayers[z]);
			}
		}
		
		// list of in and eliminated players
		_guiShowShowdownList = true;
		
		// create the showdown player list
		_showdownLinesIndex = 0;
		// Rows are blanked with spaces rather than emptied, so the showdown boxes still draw.
		for( int i = 0; i < _msgShowdownLines.Count; i++ )
		{
			_msgShowdownLines[i] = "                           ";
		}
		
		for( int z = 0; z < _eliminatedPlayers.Count; z++ )
		{
			// note: 'hand' (the show down revealed cards) and 'mucked' are not options meeting the directive

			yield return new WaitForSeconds(0.1f);

			_sRank = PokerRankToString(_eliminatedPlayers[z].GetComponent<PokerPlayer>().CurrentHandRank);

			if( _eliminatedPlayers[z].GetComponent<PokerPlayer>().AllIn )
			{
				_msgGame = _eliminatedPlayers[z].GetComponent<PokerPlayer>().Name + " eliminated (all-in: $" + 
							_eliminatedPlayers[z].GetComponent<PokerPlayer>().AllInAmount + "), has " + _sRank;

				_msgShowdownLines[_showdownLinesIndex] = _msgGame;
				_showdownLinesIndex += 1;
			}

			yield return new WaitForSeconds(0.1f);
		}			
		
		_nextObject = null;
		compareresult = 0;
		
		// eliminate by high card for finals
		for( int i = 0; i < _finalPlayers.Count; i++)
		{
			for( int j = 0; j < _finalPlayers.Count; j++)
			{
				// not self compare
				if( i == j)
				{
					continue;
				}
				
				compareresult = 0;
				
				compareresult = CompareHands((_finalPlayers[i].GetComponent<PokerPlayer>()).GetNonKickerCards(), (_finalPlayers[j].GetComponent<PokerPlayer>()).GetNonKickerCards());
				
				// looser is 1, winner is -1
				if( compareresult > 0 )
				{
					_nextObject = _finalPlayers[j];
					_nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
				}
				else
					if( compareresult < 0 )
					{
						_nextObject = _finalPlayers[i];
						_nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
					}
			}
		}
		
		// display eliminations
		for( int i = 0; i < _finalPlayers.Count; i++ )
		{
			_nextObject = _finalPlayers[i];
			
			if( _nextObject.GetComponent<PokerPlayer>().IsEliminated )
			{
				_eliminatedPlayers.Add(_nextObject);

				_sRank = PokerRankToString(_nextObject.GetComponent<PokerPlayer>().CurrentHandRank);

				if( _nextObject.GetComponent<PokerPlayer>().AllIn )
				{
					_msgGame = _nextObject.GetComponent<PokerPlayer>().Name + " eliminated (all-in: $" + 
								_nextObject.GetComponent<PokerPlayer>().AllInAmount + ", low hand), has " + _sRank;

					_msgShowdownLines[_showdownLinesIndex] = _msgGame;
					_showdownLinesIndex += 1;
				}
			}
			else
			{
				_finalPlayersNonKickers.Add(_nextObject);
			}
		}
		
		// eliminate by kickers
		_nextObject = null;
		compareresult = 0;
		
		yield return new WaitForSeconds(0.1f);
		// Same pairwise rule, applied to kicker lists among the seats that tied on non-kickers.
		for( int i = 0; i < _finalPlayersNonKickers.Count; i++)
		{
			for( int j = 0; j < _finalPlayersNonKickers.Count; j++)
			{
				// not self compare
				if( i == j)
				{
					continue;
				}
				
				    compareresult = 0;
					
					compareresult = CompareHands((_finalPlayersNonKickers[i].GetComponent<PokerPlayer>()).GetKickerCards(), 
											(_finalPlayersNonKickers[j].GetComponent<PokerPlayer>()).GetKickerCards());
					
					// looser is 1, winner is -1
					if( compareresult > 0 )
					{
						_nextObject = _finalPlayersNonKickers[j];
						_nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
					}
					else
						if( compareresult < 0 )
						{
							_nextObject = _finalPlayersNonKickers[i];
							_nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
						}
			}
		}

		// display eliminations
		for( int i = 0; i < _finalPlayersNonKickers.Count; i++ )
		{
			_nextObject = _finalPlayersNonKickers[i];
			
			if( _nextObject.GetComponent<PokerPlayer>().IsEliminated )
			{
				_eliminatedPlayers.Add(_nextObject);

				_sRank = PokerRankToString(_nextObject.GetComponent<PokerPlayer>().CurrentHandRank);
				
				if(_nextObject.GetComponent<PokerPlayer>().AllIn)
				{
					_msgGame = _nextObject.GetComponent<PokerPlayer>().Name + " eliminated (all-in: $" + 
								_nextObject.GetComponent<PokerPlayer>().AllInAmount + ", low kickers), has " + _sRank;

					_msgShowdownLines[_showdownLinesIndex] = _msgGame;
					_showdownLinesIndex += 1;
				}
			}
			else
			{
				_finalPlayersKickers.Add(_nextObject);
			}
		}

		_nextObject = null;
		compareresult = 0;

		// okay we go for our winner(s)
		yield return new WaitForSeconds(0.1f);
		// The remaining seats are this pass's winners; only all-in winners get a row here.
		for( int i = 0; i < _finalPlayersKickers.Count; i++)
		{
			yield return new WaitForSeconds(0.1f);

			_sRank = PokerRankToString(_finalPlayersKickers[i].GetComponent<PokerPlayer>().CurrentHandRank);

			if( _finalPlayersKickers[i].GetComponent<PokerPlayer>().AllIn )
			{
				_msgGame = _finalPlayersKickers[i].GetComponent<PokerPlayer>().Name + " final (all-in: $" + 
							_finalPlayersKickers[i].GetComponent<PokerPlayer>().AllInAmount + "), has " + _sRank;

				_msgShowdownLines[_showdownLinesIndex] = _msgGame;
				_showdownLinesIndex += 1;
			}

			yield return new WaitForSeconds(0.1f);

		}
		
		
		// all in blanker
		StartCoroutine(ProcessShowdownResultsEliminationNA());
		
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
	}


    /// <summary>
    /// Second pass over non-all-in seats only, using the same rank, non-kicker and kicker
    /// elimination steps; IsEliminated is cleared first because the main pass may have set it. Its
    /// winners share what is left of the pot after all-in winners are paid.
    /// </summary>
    IEnumerator ProcessShowdownResultsEliminationNA()
    {
        // showdown 'NA' finding who's active and inactive among NON-ALL-INERS
        for (int z = 0; z < _joinedPlayers.Count; z++)
        {
            if (!_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f ||
                _joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded)
            {
                continue;
            }


            if (!_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn)
            {
                _joinedPlayers[z].GetComponent<PokerPlayer>().IsEliminated = false;
                _inPlayersNA.Add(_joinedPlayers[z]);
            }
        }

        // rank them in a new sublist (for showdown NA (not ALL-IN) final list
        _finalRanksNA.Clear();

        for (int z = 0; z < _inPlayersNA.Count; z++)
        {
            _finalRanksNA.Add(new FinalRanks(_inPlayersNA[z].GetComponent<PokerPlayer>().CurrentHandRank));
        }

        // sorting and getting highest rank
        _finalRanksNA.Sort();
        _finalRanksNA.Reverse();

        // must be special case of this, as there'd be at least one player left?!
        if (_finalRanksNA.Count == 0)
        {
            Debug.Log("No players in final showdown (not all-in)???");
            _msgGame = "No players in showdown?";
            yield return new WaitForSeconds(3);
            _msgGame = string.Empty;
        }
        else
            if (_inPlayersNA.Count > 0)
            {
                _highestRank = _finalRanksNA[0].FinalRank;

                // get string version for feedback
                _sRankNA = PokerRankToString(_highestRank);
            }
        
        // separate finals and weaklings
        for (int z = 0; z < _inPlayersNA.Count; z++)
        {
            if (_inPlayersNA[z].GetComponent<PokerPlayer>().CurrentHandRank == _highestRank)
            {
                _finalPlayersNA.Add(_inPlayersNA[z]);
            }
            else
            {
                _eliminatedPlayersNA.Add(_inPlayersNA[z]);
            }
        }
        
        for (int z = 0; z < _eliminatedPlayersNA.Count; z++)
        {
            // 'mucked' and 'hand' are not options dictated by directive
            yield return new WaitForSeconds(0.1f);
            _sRankNA = PokerRankToString(_eliminatedPlayersNA[z].GetComponent<PokerPlayer>().CurrentHandRank);
            _msgGame = _eliminatedPlayersNA[z].GetComponent<PokerPlayer>().Name + " eliminated, has " + _sRankNA;

            _msgShowdownLines[_showdownLinesIndex] = _msgGame;
            _showdownLinesIndex++;
            yield return new WaitForSeconds(0.1f);
        }

        _nextObject = null;
        compareresult = 0;
        

        // eliminate by high card for finals
        for (int i = 0; i < _finalPlayersNA.Count; i++)
        {
            for (int j = 0; j < _finalPlayersNA.Count; j++)
            {
                // not self compare
                if (i == j)
                {
                    continue;
                }

                compareresult = 0;

                compareresult = CompareHands((_finalPlayersNA[i].GetComponent<PokerPlayer>()).GetNonKickerCards(), (_finalPlayersNA[j].GetComponent<PokerPlayer>()).GetNonKickerCards());

                // looser is 1, winner is -1
                if (compareresult > 0)
                {
                    _nextObject = _finalPlayersNA[j];
                    _nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
                }
                else
                    if (compareresult < 0)
                    {
                        _nextObject = _finalPlayersNA[i];
                        _nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
                    }
            }
        }

        // display eliminations
        for (int i = 0; i < _finalPlayersNA.Count; i++)
        {
            _nextObject = _finalPlayersNA[i];

            if (_nextObject.GetComponent<PokerPlayer>().IsEliminated)
            {
                _eliminatedPlayersNA.Add(_nextObject);

                _sRankNA = PokerRankToString(_nextObject.GetComponent<PokerPlayer>().CurrentHandRank);

                _msgGame = _nextObject.GetComponent<PokerPlayer>().Name + " eliminated (low hand), has " + _sRankNA;

                _msgShowdownLines[_showdownLinesIndex] = _msgGame;
                _showdownLinesIndex += 1;
            }
            else
            {
                _finalPlayersNonKickersNA.Add(_nextObject);
            }
        }
        
        // eliminate by kickers
        _nextObject = null;
        compareresult = 0;

        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < _finalPlayersNonKickersNA.Count; i++)
        {
            for (int j = 0; j < _finalPlayersNonKickersNA.Count; j++)
            {
                // not self compare
                if (i == j)
                {
                    continue;
                }

                compareresult = 0;

                compareresult = CompareHands((_finalPlayersNonKickersNA[i].GetComponent<PokerPlayer>()).GetKickerCards(),
                                        (_finalPlayersNonKickersNA[j].GetComponent<PokerPlayer>()).GetKickerCards());

                // looser is 1, winner is -1
                if (compareresult > 0)
                {
                    _nextObject = _finalPlayersNonKickersNA[j];
                    _nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
                }
                else
                    if (compareresult < 0)
                    {
                        _nextObject = _finalPlayersNonKickersNA[i];
                        _nextObject.GetComponent<PokerPlayer>().IsEliminated = true;
                    }
            }
        }

        // display eliminations
        for (int i = 0; i < _finalPlayersNonKickersNA.Count; i++)
        {
            _nextObject = _finalPlayersNonKickersNA[i];

            if (_nextObject.GetComponent<PokerPlayer>().IsEliminated)
            {
                _eliminatedPlayersNA.Add(_nextObject);

                _sRankNA = PokerRankToString(_nextObject.GetComponent<PokerPlayer>().CurrentHandRank);

                _msgGame = _nextObject.GetComponent<PokerPlayer>().Name + " eliminated (low kickers), has " + _sRankNA;

                _msgShowdownLines[_showdownLinesIndex] = _msgGame;
                _showdownLinesIndex += 1;
            }
            else
            {
                _finalPlayersKickersNA.Add(_nextObject);
            }
        }

        _nextObject = null;
        compareresult = 0;

        // okay with eliminated players by kicker we now go for our final winner(s)
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
        {
            yield return new WaitForSeconds(0.1f);

            _sRankNA = PokerRankToString(_finalPlayersKickersNA[i].GetComponent<PokerPlayer>().CurrentHandRank);

            _msgGame = _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Name + " final, has " + _sRankNA;

            if ((_finalPlayersKickersNA[i].GetComponent<PokerPlayer>().AllIn || _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Score >= 0.01f) &&
                   !_finalPlayersKickersNA[i].GetComponent<PokerPlayer>().HasFolded)
            {
                _msgShowdownLines[_showdownLinesIndex] = _msgGame;
                _showdownLinesIndex += 1;
            }

            yield return new WaitForSeconds(0.1f);

        }

        // Row writing is finished, so the index goes back to zero for the next showdown.
        _showdownLinesIndex = 0;
        _msgGame = string.Empty;
        
        StartCoroutine(ProcessShowdownResultsSplitAmount());
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
    }


    /// <summary>
    /// Pays out the pot. All-in winners in the main pass get AllInAmount times the number of seats
    /// that were in, that sum is taken off a copy of the pot, and the rest is split evenly, rounded
    /// up, among the winners of the non-all-in pass. Then it announces broke all-in seats, clears
    /// the staging lists and finalizes.
    /// </summary>
    IEnumerator ProcessShowdownResultsSplitAmount()
    {
        float currentpotamountcopy = 0.0f;
        float splitamount = 0.0f;

        currentpotamountcopy = _currentPotAmount;


        // no finals in either pot
        if (_finalPlayersKickers.Count == 0 && _finalPlayersKickersNA.Count == 0)
        {
            ProcessShowdownResultsFinalize();

            yield break;
        }


        // With no main winner and one non-all-in winner, that seat adds the whole pot to its
        // score.
        if (_finalPlayersKickers.Count == 0 && _finalPlayersKickersNA.Count == 1)
        {
            _msgGame = string.Empty;

            _sRank = PokerRankToString(_finalPlayersKickersNA[0].GetComponent<PokerPlayer>().CurrentHandRank);

            _msgGame = _finalPlayersKickersNA[0].GetComponent<PokerPlayer>().Name + " wins with " + _sRank;
            _finalPlayersKickersNA[0].GetComponent<PokerPlayer>().Score += currentpotamountcopy;
        }
        else
            if (_finalPlayersKickers.Count == 0 && _finalPlayersKickersNA.Count > 1)
            {
                // Example: a pot of 125 with two non-all-in winners gives 62.5, rounded up to 63
                // each.
                splitamount = currentpotamountcopy / _finalPlayersKickersNA.Count;
                splitamount = Mathf.Ceil(splitamount);

                for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
                {
                    _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Score += splitamount;
                }

                _msgGame = string.Empty;

                for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
                {
                    _sRank = PokerRankToString(_finalPlayersKickersNA[i].GetComponent<PokerPlayer>().CurrentHandRank);
                    _msgGame += _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Name + ", ";
                }
                _msgGame += " split pot with " + _sRank;
            }
            else
                if (_finalPlayersKickers.Count == 1 && _finalPlayersKickersNA.Count >= 0)
                {
                    _sRank = PokerRankToString(_finalPlayersKickers[0].GetComponent<PokerPlayer>().CurrentHandRank);

                    _msgGame = string.Empty;

                    // Example: an all-in of 100 with three seats in sets the winner's score to
                    // 300, and a pot of 500 leaves 200 for the non-all-in winners, 100 each if
                    // there are two.
                    if (_finalPlayersKickers[0].GetComponent<PokerPlayer>().AllIn)
                    {
                        _msgGame = _finalPlayersKickers[0].GetComponent<PokerPlayer>().Name + " wins (all-in) with " + _sRank;
                        _finalPlayersKickers[0].GetComponent<PokerPlayer>().Score = _finalPlayersKickers[0].GetComponent<PokerPlayer>().AllInAmount * _inPlayers.Count;
                        currentpotamountcopy -= (_finalPlayersKickers[0].GetComponent<PokerPlayer>().AllInAmount * _inPlayers.Count);
                        currentpotamountcopy = Mathf.Ceil(currentpotamountcopy);
                        _msgGame += ". Rest of finals share side-pot ";
                    }
                    else
                    {
                        _msgGame = _finalPlayersKickers[0].GetComponent<PokerPlayer>().Name + " wins with " + _sRank;
                    }

                    if (_finalPlayersKickersNA.Count == 0)
                    {
                        splitamount = 0.0f;
                    }
                    else
                    {
                        splitamount = currentpotamountcopy / _finalPlayersKickersNA.Count;
                        splitamount = Mathf.Ceil(splitamount);
                    }

                    for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
                    {
                        _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Score += splitamount;
                    }
                }
                else
                    if (_finalPlayersKickers.Count > 1 && _finalPlayersKickersNA.Count >= 0)
                    {
                        bool someallin = false;
                        int someallinnum = 0;

                        for (int i = 0; i < _finalPlayersKickers.Count; i++)
                        {
                            if (_finalPlayersKickers[i].GetComponent<PokerPlayer>().AllIn)
                            {
                                someallin = true;
                                someallinnum += 1;
                                _finalPlayersKickers[i].GetComponent<PokerPlayer>().Score = _finalPlayersKickers[i].GetComponent<PokerPlayer>().AllInAmount * _inPlayers.Count;
                                currentpotamountcopy -= (_finalPlayersKickers[i].GetComponent<PokerPlayer>().AllInAmount * _inPlayers.Count);
                                currentpotamountcopy = Mathf.Ceil(currentpotamountcopy);
                            }
                        }

                        _msgGame = string.Empty;

                        if (someallin)
                        {
                            if (someallinnum > 1)
                            {
                                for (int i = 0; i < _finalPlayersKickers.Count; i++)
                                {
                                    if (_finalPlayersKickers[i].GetComponent<PokerPlayer>().AllIn)
                                    {
                                        _sRank = PokerRankToString(_finalPlayersKickers[i].GetComponent<PokerPlayer>().CurrentHandRank);
                                        _msgGame += _finalPlayersKickers[i].GetComponent<PokerPlayer>().Name + ", ";
                                    }
                                }
                                _msgGame += " tie (all-in) with " + _sRank;
                                if (_finalPlayersKickersNA.Count > 0)
                                {
                                    _msgGame += ". Rest of finals share side-pot ";
                                }
                            }
                            else
                                if (someallinnum == 1)
                                {
                                    for (int i = 0; i < _finalPlayersKickers.Count; i++)
                                    {
                                        if (_finalPlayersKickers[i].GetComponent<PokerPlayer>().AllIn)
                                        {
                                            _sRank = PokerRankToString(_finalPlayersKickers[i].GetComponent<PokerPlayer>().CurrentHandRank);
                                            _msgGame = _finalPlayersKickers[i].GetComponent<PokerPlayer>().Name;
                                        }
                                    }
                                    _msgGame += " wins (all-in) with " + _sRank;
                                    if (_finalPlayersKickersNA.Count > 0)
                                    {
                                        _msgGame += ". Rest of finals share side-pot ";
                                    }
                                }
                        }
                        else
                            if (_finalPlayersKickersNA.Count > 1)
                            {
                                for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
                                {
                                    _sRank = PokerRankToString(_finalPlayersKickersNA[i].GetComponent<PokerPlayer>().CurrentHandRank);
                                    _msgGame += _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Name + ", ";
                                }
                                _msgGame += " tie with " + _sRank;
                            }
                        else
                            if (_finalPlayersKickersNA.Count == 1)
                            {
                                _sRank = PokerRankToString(_finalPlayersKickersNA[0].GetComponent<PokerPlayer>().CurrentHandRank);
                                _msgGame = _finalPlayersKickersNA[0].GetComponent<PokerPlayer>().Name;
                                _msgGame += " wins with " + _sRank;
                            }

                        if (_finalPlayersKickersNA.Count == 0)
                        {
                            splitamount = 0.0f;
                        }
                        else
                        {
                            splitamount = currentpotamountcopy / _finalPlayersKickersNA.Count;
                            splitamount = Mathf.Ceil(splitamount);
                        }



                        for (int i = 0; i < _finalPlayersKickersNA.Count; i++)
                        {
                            _finalPlayersKickersNA[i].GetComponent<PokerPlayer>().Score += splitamount;
                        }
                    }


        yield return new WaitForSeconds(_dealerDelay3);


        // just a convenience thing
        _prevMsg = _msgGame;

        // all-in blanker
        for (int i = 0; i < _inPlayers.Count; i++)
        {
            if (_inPlayers[i].GetComponent<PokerPlayer>().AllIn && _inPlayers[i].GetComponent<PokerPlayer>().Score < 0.01f)
            {
                _msgGame = _inPlayers[i].GetComponent<PokerPlayer>().Name + " is out ";

                yield return new WaitForSeconds(3.7f);
            }
        }

        _msgGame = _prevMsg;

        yield return new WaitForSeconds(_dealerDelay3);
        
        _inPlayers.Clear();
        _eliminatedPlayers.Clear();
        _finalPlayers.Clear();
        _finalPlayersNonKickers.Clear();
        _finalPlayersKickers.Clear();
        _finalRanks.Clear();

        _inPlayersNA.Clear();
        _eliminatedPlayersNA.Clear();
        _finalPlayersNA.Clear();
        _finalPlayersNonKickersNA.Clear();
        _finalPlayersKickersNA.Clear();
        _finalRanksNA.Clear();

        ProcessShowdownResultsFinalize();
    }

	/// <summary>
	/// Clears the check, all-in and flag counters and starts the new-round handshake, which asks
	/// every joined seat in turn, broke ones included.
	/// </summary>
	private void ProcessShowdownResultsFinalize()
	{
		_numberOfChecks = 0;
		_numberOfAllIns = 0;
		_allInRedFlag = false;

		_nextNumberOfPlayersToServe = _joinedPlayers.Count;
		_nextNumberOfPlayersServed = 0;
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRoundRequest;
	}

    // implementing the state for 'dealer notify player of a new round'
    private void DoDealerNewRoundRequest()
    {
        PokerPlayer nextpokerplayer = null;

        if (!AreTwoOrMorePlayersLeft())
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
            return;
        }

        nextpokerplayer = _joinedPlayers[_nextNumberOfPlayersServed].GetComponent<PokerPlayer>();
        nextpokerplayer.CurrentNewRoundDecisionCompleted = false;
        _currentPlayerBetting = nextpokerplayer;
        nextpokerplayer.NewRoundRequest();

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRoundWait;
    }

    // implementing the state for we're waiting for response from player
    private void DoDealerNewRoundWait()
    {
        // the decision is updated by the corresponding player GameObject, NOTE: waits forever until the player completes
        if (_currentPlayerBetting.CurrentNewRoundDecisionCompleted)
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRoundRequestComplete;
        }
        else
        {
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRoundWait;
        }
    }

	// implementing the state for 'new round request complete'
	private void DoDealerNewRoundRequestComplete()
	{
		_nextNumberOfPlayersServed++;

		if( _nextNumberOfPlayersServed >= _nextNumberOfPlayersToServe )
		{
			// web player - demo only
			if( (Application.platform == RuntimePlatform.WindowsWebPlayer) || (Application.platform == RuntimePlatform.OSXWebPlayer) )
			{
				_guiShowShowdownList = false;
				StartCoroutine(IsDemo());
				_currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
			}
			else if( GameControllerPoker.FreeEdition )
			{
				// edition-only - expired demo?
				if( _roundCounter > 2 )
				{
					_roundCounter = 0;
					_guiShowShowdownList = false;
					StartCoroutine(IsDemo());
					_currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
				}
				else
				{
					_currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRound;
				}
			}
            else
            {
                if (!GameControllerPoker.AdEdition)
                {
                    _guiShowShowdownList = false;
                    _currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRound;
                }
            }

		}
		else
		{
			_currentPokerDealerControllerState = PokerDealerControllerState.DealerNewRoundRequest;
		}
	}
	
	/// <summary>
	/// Shows the end-of-demo message for 6 s and then ends the game.
	/// </summary>
	IEnumerator IsDemo()
	{
		_msgGame = "Dealer: End of demo. For full version see caldaro.example   ";
		
		yield return new WaitForSeconds(6.0f);
		
		_currentPokerDealerControllerState = PokerDealerControllerState.DealerEndGame;
	}

	/// <summary>
	/// Locks every seat's camera look-around and decides the result: the human wins when they hold
	/// chips and all three computer seats are at or below 0.01; otherwise the table is reset and
	/// the game controller is told the game is over.
	/// </summary>
	private void DoDealerEndGame()
	{
		for( int n = 0; n < _joinedPlayers.Count; n++ )
		{
			_joinedPlayers[n].GetComponent<PokerPlayer>().CanLookAround = false;
		}
		
		float naiscore = 0.0f;
		float localplayerscore = 0.0f;
		uint naioutcount = 0;
		
		for( int n = 0; n < _joinedPlayers.Count; n++ )
		{
			if( _joinedPlayers[n].GetComponent<PokerPlayer>().IsNPC )
			{
				// Only computer seats at or below 0.01 are counted and summed, so the sum stays
				// near zero and the out count is what decides the win.
				if( _joinedPlayers[n].GetComponent<PokerPlayer>().Score <= 0.01f )
				{
					naiscore += _joinedPlayers[n].GetComponent<PokerPlayer>().Score;
					naioutcount++;
				}
			}
        }

		for( int n = 0; n < _joinedPlayers.Count; n++ )
		{
			if( !_joinedPlayers[n].GetComponent<PokerPlayer>().IsNPC )
			{
				if( _joinedPlayers[n].GetComponent<PokerPlayer>().Score > 0.01f )
				{
					localplayerscore = _joinedPlayers[n].GetComponent<PokerPlayer>().Score;
					_currentPlayerBetting = _joinedPlayers[n].GetComponent<PokerPlayer>();
				}
			}
		}
		
		// to user we win! (presently not a license matter)
		if( localplayerscore > 0.01f && naiscore < 0.01f && naioutcount == 3 )
		{
			// _currentPlayerBetting was just set to the human seat, so its cards are the ones
			// moved back face down.
			StartCoroutine(DropCardsAfterFoldOrZero());

			StartCoroutine(YouWinMessage());
			
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
		}
		else
		{
			Reset();

			GameControllerPoker.CurrentGameControllerPokerState = GameControllerPoker.GameControllerPokerState.GameOver;
			
            _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
        }
	}

    /// <summary>
    /// Shows the win banner and final arcade score for 15 s, then resets the table and reports game
    /// over.
    /// </summary>
    IEnumerator YouWinMessage()
    {
        _msgGame = string.Empty;

        _guiShowGameMessageArea = true;
        _guiShowTotalPotAmount = false;
        _guiShowYouWin = true;
        _msgGame = "Score: " + _guiLocalPlayerArcadeScore + "    ";

        yield return new WaitForSeconds(15.0f);

        _guiShowYouWin = false;
        Reset();

        GameControllerPoker.CurrentGameControllerPokerState = GameControllerPoker.GameControllerPokerState.GameOver;

        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
    }

	// implementing the state for 'dealer idle and waiting'
	private void DoDealerIdle()
	{
	}

	/// <summary>
	/// Moves the table's dealer button object to the pose of the "DealerButton" child under the
	/// given seat's Seat object.
	/// </summary>
	private void PositionDealerButton(int index)
	{
		GameObject nextdealerbutton = null;
		GameObject nextobject = null;
		PokerPlayer nextpokerplayer = null;

		// find dealer button
		nextdealerbutton = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/DealerButton");
		
		// find the seat of the player holding the button
		nextpokerplayer = _joinedPlayers[index].GetComponent<PokerPlayer>();
		nextobject = nextpokerplayer.Seat;
		
		nextobject = nextobject.transform.Find("DealerButton").gameObject;
		
		if( !nextobject )
		{
			Debug.LogError("Dealer Button Not Found");
			
			return;
		}
		
		nextdealerbutton.transform.position = nextobject.transform.position;
		nextdealerbutton.transform.rotation = nextobject.transform.rotation;
	}
	
	/// <summary>
	/// Advances the shared cursor one seat at a time for at most one full turn, wrapping 3 to 0. It
	/// skips seats that are folded or broke without being all-in, so all-in seats can be returned.
	/// If none qualifies, the ref argument is left unchanged and the cursor ends where it started.
	/// For example, from 3 with seat 0 folded and seat 1 active, it steps to 0, skips it, and
	/// returns seat 1.
	/// </summary>
	private void PointToNextPlayer(ref PokerPlayer innextpokerplayer)
	{
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_currentPlayerTurnIndex++;
			
			if( _currentPlayerTurnIndex > 3 )
			{
				_currentPlayerTurnIndex = 0;
			}
			
			if( _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().Score < 0.01f || 
					_joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().HasFolded )
			{
				continue;
			}
			
			innextpokerplayer = _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>();
			break;
		}
	}

	/// <summary>
	/// Same walk as PointToNextPlayer, but all-in seats are also skipped, so only seats that can
	/// still bet are returned.
	/// </summary>
	private void PointToNextPlayerNA(ref PokerPlayer innextpokerplayer)
	{
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			_currentPlayerTurnIndex++;
			
			if( _currentPlayerTurnIndex > 3 )
			{
				_currentPlayerTurnIndex = 0;
			}
			
			if( _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().Score < 0.01f || 
					_joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().HasFolded )
			{
				continue;
			}
			
			if( !_joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>().AllIn )
			{
				innextpokerplayer = _joinedPlayers[_currentPlayerTurnIndex].GetComponent<PokerPlayer>();
				break;
			}
		}
	}

    /// <summary>
    /// Counts seats that have not folded and are either all-in or hold at least 0.01.
    /// </summary>
    public uint NumberOfActivePlayers()
    {
        uint u = 0;

        for (int z = 0; z < _joinedPlayers.Count; z++)
        {
            if (_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f || 
                _joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded)
            {
                continue;
            }

            u++;
        }

        return u;
    }

    /// <summary>
    /// Ignores folding: a seat counts if it is all-in or holds at least 0.01, and two such seats
    /// are enough to keep playing.
    /// </summary>
    public bool AreTwoOrMorePlayersLeft()
    {
        int nextnumberofplayers = 0;

        for (int z = 0; z < _joinedPlayers.Count; z++)
        {
            if (_joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f)
            {
                continue;
            }

            nextnumberofplayers++;
        }

        if (nextnumberofplayers > 1)
        {
            return true;
        }

        return false;
    }
	
	/// <summary>
	/// The local flag is set when any seat still in owes an action; the method returns true only
	/// when none does.
	/// </summary>
	private bool NoMoreActPending()
	{
		bool nomoreactpending = false;

		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			if( _joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == false && _joinedPlayers[z].GetComponent<PokerPlayer>().Score < 0.01f || 
					_joinedPlayers[z].GetComponent<PokerPlayer>().HasFolded )
			{
				continue;
			}

			if( _joinedPlayers[z].GetComponent<PokerPlayer>().RoundActPending )
			{
				nomoreactpending = true;
			}
		}
		
		if( nomoreactpending )
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Adds the amount to what every non-all-in seat owes and marks each as pending, including
	/// folded and broke seats, and copies the human's total into the on-screen "Required" figure.
	/// </summary>
	private void BetUpdate(float newbet)
	{
		for( int z = 0; z < _joinedPlayers.Count; z++ )
		{
			if( _joinedPlayers[z].GetComponent<PokerPlayer>().AllIn == false )
			{
				_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActPending = true;
				_joinedPlayers[z].GetComponent<PokerPlayer>().RoundActAmount += newbet;
				
				if( !_joinedPlayers[z].GetComponent<PokerPlayer>().IsNPC )
				{
					_localPlayerRoundActAmount = _joinedPlayers[z].GetComponent<PokerPlayer>().RoundActAmount;
				}
			}
		}
	}
	
	/// <summary>
	/// Finds a named object under the table plane and both stores and returns its AudioSource; the
	/// object must exist at that path.
	/// </summary>
	private AudioSource GetAudioSourceFromPokerTable(ref AudioSource inaudiosource, string insourcename)
	{
		GameObject nextgameobject = null;

		nextgameobject = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/" + insourcename);
		inaudiosource = nextgameobject.GetComponent<AudioSource>();

		return inaudiosource;
	}

	/// <summary>
	/// Places each card at the deck start pose, then shifts card z by (z + 1) * 0.01 along world x.
	/// For example, card 0 sits 0.01 along and card 51 sits 0.52 along.
	/// </summary>
	private void PositionCardsInALine(ref GameObject carddeckstart, ref List<PlayCard> incards)
	{
        float cardtocardoffset = 0.01f;
        Vector3 nextvector = new Vector3(0, 0, 0);
        Vector3 v3_cardtocardoffset = new Vector3(cardtocardoffset, 0, 0);
		
		for( int z = 0; z < incards.Count; z++ )
		{
			incards[z].PlayCardGO.transform.position = carddeckstart.transform.position;
			incards[z].PlayCardGO.transform.rotation = carddeckstart.transform.rotation;
		}
		
		// position the cards on the table - offset by 1 x, 2 x, 3 x, 4 x
		for( int z = 0; z < incards.Count; z++ )
		{
			nextvector += v3_cardtocardoffset;
			incards[z].PlayCardGO.transform.position += nextvector;
		}
	}

	/// <summary>
	/// Empties all six parallel history lists together so their indexes stay aligned.
	/// </summary>
	private void ClearHistory()
	{
		_historyPlayDecision.Clear();
		_historyPlayRaiseAmount.Clear();
		_historyPlayerName.Clear();
		_historyPlayerScore.Clear();
		_historyPlayRoundNumber.Clear();
		_historyPlayTurnNumber.Clear();
	}

	//
	// private functions
	//

	private PokerController.PokerRank CalculatePokerRankTexasHoldem(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// sort high to low
		incards.Sort();
		incards.Reverse();
		
		// run the calculations
		innonkickers.Clear();
		inkickers.Clear();
		
		// combined ranks - potential
		if( IsFlushHand(incards, innonkickers, inkickers) && IsStraightHand(incards, innonkickers, inkickers) )
		{
			inkickers.Clear();
			
			if( IsRoyalFlush(incards, innonkickers, inkickers) )
			{
				inkickers.Clear();
				
				return PokerController.PokerRank.ROYAL_FLUSH;
			}
			
			if( IsStraightFlushHand(incards, innonkickers, inkickers) )
			{
				inkickers.Clear();
				return PokerController.PokerRank.STRAIGHT_FLUSH;
			}
			
			// The straight-flush test cleared the lists, so the flush test is run again to refill
			// them before returning FLUSH.
			IsFlushHand(incards, innonkickers, inkickers);
			inkickers.Clear();
			
			return PokerController.PokerRank.FLUSH;
		}
		
		// not straight / flush ranks
		if( IsFourOfAKindHand(incards, innonkickers, inkickers) )
		{
			return PokerController.PokerRank.FOUR_OF_A_KIND;
		}
		
		if( IsFullHouseHand(incards, innonkickers, inkickers) )
		{
			inkickers.Clear();
			
			return PokerController.PokerRank.FULL_HOUSE;
		}
		
		if( IsFlushHand(incards, innonkickers, inkickers) )
		{
			inkickers.Clear();
			
			return PokerController.PokerRank.FLUSH;
		}
		
		if( IsStraightHand(incards, innonkickers, inkickers) )
		{
			inkickers.Clear();
			
			return PokerController.PokerRank.STRAIGHT;
		}
		
		if( IsThreeOfAKindHand(incards, innonkickers, inkickers) )
		{
			return PokerController.PokerRank.THREE_OF_A_KIND;
		}
		
		if( IsTwoPairHand(incards, innonkickers, inkickers) )
		{
			return PokerController.PokerRank.TWO_PAIR;
		}
		
		if( IsOnePairHand(incards, innonkickers, inkickers) )
		{
			return PokerController.PokerRank.ONE_PAIR;
		}
		
		// no hands dude
		inkickers.Clear();
		
		// With no made hand, the seven highest cards after sorting become the non-kicker list
		// compared at showdown.
		innonkickers.Clear();
		innonkickers.Add(incards[0]);
		innonkickers.Add(incards[1]);
		innonkickers.Add(incards[2]);
		innonkickers.Add(incards[3]);
		innonkickers.Add(incards[4]);
		innonkickers.Add(incards[5]);
		innonkickers.Add(incards[6]);
		
		return PokerController.PokerRank.HIGH_CARD;
	}
	
	// add a low ace card for every ace
	private void AddLowAces(List<PlayCard> incards)
	{
		PlayCard nextplaycard =  null;
		
		_lowAcesCards.Clear();
		
		for( int z = 0; z < incards.Count; z++ )
		{
			if( incards[z].CardRank == PlayCard.Rank.RANK_A )
			{
				nextplaycard = new PlayCard(incards[z].CardSuit, PlayCard.Rank.RANK_LOWACE);
				nextplaycard.PlayCardGO = incards[z].PlayCardGO; // avoid 'flush' function loop
				_lowAcesCards.Add(nextplaycard);
			}
		}
		
		for( int z = 0; z < _lowAcesCards.Count; z++ )
		{
			incards.Add(_lowAcesCards[z]);
		}
	}
	
	// compare two hands as we have run out of elim options
	private short CompareHands(List<PlayCard> firstset, List<PlayCard> secondset)
	{
		short res = 0;
		
		for( int i = 0; i < firstset.Count; i++ )
		{
			if( firstset[i].CardRank == secondset[i].CardRank )
			{
				res = 0;
			}
			else if( firstset[i].CardRank > secondset[i].CardRank )
			{
				res = 1;
				break;
			}
			else
			{
				res = -1;
				break;
			}
		}
		
		return res;
	}

	// checks for and removes kickers - expects 2 hand and 5 community cards
	// following executed in this highest-to-lowest order (to enable optimum kicker selection routine)
	private bool IsRoyalFlush(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// consideration list
		List<PlayCard> nextconsider = new List<PlayCard>();
		nextconsider.Clear();
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		PlayCard.Suit nextsuit = PlayCard.Suit.SUIT_C;
		
		if( _numberOfClubs >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_C;
		}
		else if( _numberOfDiamonds >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_D;
		}
		else if( _numberOfHearts >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_H;
		}
		else if( _numberOfSpades >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_S;
		}
		else
		{
			return false;
		}
		
		// second highest value at element zero of incards
		for( int z = 0; z < incards.Count; z++ )
		{
			if( incards[z].CardSuit == nextsuit )
			{
				nextconsider.Add(incards[z]);
			}
			else
			{
				inkickers.Add(incards[z]);
			}
		}
		
		
		// error
		if( nextconsider.Count < 5 )
		{
			return false;
		}
		
		// With six to eight suited cards, cards from position 5 onward in the full sorted list are
		// also added to the kickers.
		if( nextconsider.Count == 6 )
		{
			inkickers.Add(incards[5]);
		}
		else if( nextconsider.Count == 7 )
		{
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
		} 
		else if( nextconsider.Count == 8 )
		{
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			inkickers.Add(incards[7]);
		}
		
		if( (nextconsider[0].CardRank == PlayCard.Rank.RANK_A) && (nextconsider[1].CardRank == PlayCard.Rank.RANK_K) && (nextconsider[2].CardRank == PlayCard.Rank.RANK_Q) && 
				(nextconsider[3].CardRank == PlayCard.Rank.RANK_J) && (nextconsider[4].CardRank == PlayCard.Rank.RANK_10) )
		{
			innonkickers.Add(nextconsider[0]);
			innonkickers.Add(nextconsider[1]);
			innonkickers.Add(nextconsider[2]);
			innonkickers.Add(nextconsider[3]);
			innonkickers.Add(nextconsider[4]);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Picks the flush suit from IsFlushHand's counts, collects that suit's cards in descending
	/// order, then slides a five-card window over them looking for four rank differences of exactly
	/// 1 under PlayCard.Rank's numeric order. Five suited cards give one window, and each extra
	/// card adds one.
	/// </summary>
	private bool IsStraightFlushHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// consideration lists
		List<PlayCard> nextconsider = new List<PlayCard>();
		List<int> nextremove = new List<int>();
		nextconsider.Clear();
		nextremove.Clear();
		
		int c = 0;
		int n1 = 0;
		int n2 = 0;
		int n3 = 0;
		int n4 = 0;
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		PlayCard.Suit nextsuit = PlayCard.Suit.SUIT_C;
		
		if( _numberOfClubs >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_C;
		}
		else if( _numberOfDiamonds >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_D;
		}
		else if( _numberOfHearts >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_H;
		}
		else if( _numberOfSpades >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_S;
		}
		else
		{
			return false;
		}
		
		
		// second highest value at element zero of incards
		for( int z = 0; z < incards.Count; z++ )
		{
			if( incards[z].CardSuit == nextsuit )
			{
				nextconsider.Add(incards[z]);
			}
			else
			{
				inkickers.Add(incards[z]);
			}
		}
		
		
		// error
		if( nextconsider.Count < 5 )
		{
			return false;
		}
		
		
		// Cards repeating the rank of the card before them in the full list are also put in the
		// kickers.
		for( int z = 0; z < (incards.Count - 1); z++ )
		{
			if( incards[z].CardRank == incards[z + 1].CardRank )
			{
				nextremove.Add(z + 1);
			}
		}
		
		for( int z = 0; z < incards.Count; z++ )
		{
			if( nextremove.Contains(z) )
			{
				inkickers.Add(incards[z]);
			}
		}
		
		// empty temp
		nextremove.Clear();
		
		// loop to find straight - determined by card rank difference (all values are one off each other)
		if( nextconsider.Count == 5 )
		{
			c = 0;
		}
		else if( nextconsider.Count == 6 )
		{
			c = 1;
		}
		else if( nextconsider.Count == 7 )
		{
			c = 2;
		}
		else if( nextconsider.Count == 8 )
		{
			c = 3;
		}
		
		
		for( int z = 0; z < (c + 1); z++ )
		{
			n1 = nextconsider[z].CardRank - nextconsider[z + 1].CardRank;
			n2 = nextconsider[z + 1].CardRank - nextconsider[z + 2].CardRank;
			n3 = nextconsider[z + 2].CardRank - nextconsider[z + 3].CardRank;
			n4 = nextconsider[z + 3].CardRank - nextconsider[z + 4].CardRank;
			
			if( (n1 == 1) && (n2 == 1) && (n3 == 1) && (n4 == 1) )
			{
				innonkickers.Add(nextconsider[z]);
				innonkickers.Add(nextconsider[z + 1]);
				innonkickers.Add(nextconsider[z + 2]);
				innonkickers.Add(nextconsider[z + 3]);
				innonkickers.Add(nextconsider[z + 4]);
				
				for( int j = 0; j < nextconsider.Count; j++ )
				{
					if( (j != z) && (j != z + 1) && (j != z + 2) && (j != z + 3) && (j != z + 4) )
					{
						inkickers.Add(nextconsider[j]);
					}
				}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Drops each card whose rank equals the card before it into the kickers, keeping one card per
	/// rank, then slides a five-card window looking for four differences of 1. For example, A K Q Q
	/// J 10 9 keeps A K Q J 10 9, so there are two windows, and the first, A K Q J 10, is a
	/// straight.
	/// </summary>
	private bool IsStraightHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// consideration lists
		List<PlayCard> nextconsider = new List<PlayCard>();
		List<int> nextremove = new List<int>();
		nextconsider.Clear();
		nextremove.Clear();
		
		
		// 'for' variables
		int c = 0;
		int n1 = 0;
		int n2 = 0;
		int n3 = 0;
		int n4 = 0;
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		// second highest value at element zero of incards
		for( int z = 0; z < (incards.Count - 1); z++ )
		{
			if( incards[z].CardRank == incards[z + 1].CardRank )
			{
				nextremove.Add(z + 1);
			}
		}
		
		
		for( int z = 0; z < incards.Count; z++ )
		{
			if( nextremove.Contains(z) )
			{
				inkickers.Add(incards[z]);
			}
			else
			{
				nextconsider.Add(incards[z]);
			}
		}
		
		// empty temp
		nextremove.Clear();

		// error
		if( nextconsider.Count < 5 )
		{
			return false;
		}
		
		// loop to find straight - determined by card rank difference (all values are one off each other)
		if( nextconsider.Count == 5 )
		{
			c = 0;
		}
		else if( nextconsider.Count == 6 )
		{
			c = 1;
		}
		else if( nextconsider.Count == 7 )
		{
			c = 2;
		}
		else if( nextconsider.Count == 8 )
		{
			c = 3;
		}
		
		for( int z = 0; z < (c + 1); z++ )
		{
			n1 = nextconsider[z].CardRank - nextconsider[z + 1].CardRank;
			n2 = nextconsider[z + 1].CardRank - nextconsider[z + 2].CardRank;
			n3 = nextconsider[z + 2].CardRank - nextconsider[z + 3].CardRank;
			n4 = nextconsider[z + 3].CardRank - nextconsider[z + 4].CardRank;
			
			if( (n1 == 1) && (n2 == 1) && (n3 == 1) && (n4 == 1) )
			{
				innonkickers.Add(nextconsider[z]);
				innonkickers.Add(nextconsider[z + 1]);
				innonkickers.Add(nextconsider[z + 2]);
				innonkickers.Add(nextconsider[z + 3]);
				innonkickers.Add(nextconsider[z + 4]);
				
				for( int j = 0; j < nextconsider.Count; j++ )
				{
					if( (j != z) && (j != z + 1) && (j != z + 2) && (j != z + 3) && (j != z + 4) )
					{
						inkickers.Add(nextconsider[j]);
					}
				}
				
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Counts suits, skipping jokers and low-ace copies, and picks the first suit with at least
	/// five cards in clubs, diamonds, hearts, spades order. The five highest cards of that suit
	/// become the non-kickers and every other card becomes a kicker.
	/// </summary>
	private bool IsFlushHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// set to default to remove warning
		PlayCard.Suit nextsuit = PlayCard.Suit.SUIT_C;
		
		_numberOfClubs = 0;
		_numberOfDiamonds = 0;
		_numberOfHearts = 0;
		_numberOfSpades = 0;
		
		int nextsuitnum = 0;
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		
		// Jokers and the low-ace copies are not counted toward any suit.
		for( int z = 0; z < incards.Count; z++ )
		{
			if( incards[z].CardRank != PlayCard.Rank.RANK_JOKER && incards[z].CardRank != PlayCard.Rank.RANK_LOWACE )
			{
				if( incards[z].CardSuit == PlayCard.Suit.SUIT_C )
				{
					_numberOfClubs++;
				}
				else
					if( incards[z].CardSuit == PlayCard.Suit.SUIT_D )
					{
						_numberOfDiamonds++;
					}
				else
					if( incards[z].CardSuit == PlayCard.Suit.SUIT_H )
					{
						_numberOfHearts++;
					}
				else
					if( incards[z].CardSuit == PlayCard.Suit.SUIT_S )
					{
						_numberOfSpades++;
					}
			}
		}
		
		if( _numberOfClubs >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_C;
			nextsuitnum = _numberOfClubs;
		}
		else if( _numberOfDiamonds >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_D;
			nextsuitnum = _numberOfDiamonds;
		}
		else if( _numberOfHearts >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_H;
			nextsuitnum = _numberOfHearts;
		}
		else if( _numberOfSpades >= 5 )
		{
			nextsuit = PlayCard.Suit.SUIT_S;
			nextsuitnum = _numberOfSpades;
		}
		else
		{
			return false;
		}
		
		// if we have 7 cards the best hand is the five highest cards
		if( nextsuitnum >= 7 )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
		}
		else
			// if we have 6 cards of the suit the best hand is the five highest
			if( nextsuitnum == 6 )
			{
				for( int z = 0; z < incards.Count; z++ )
				{
					if( incards[z].CardSuit != nextsuit || innonkickers.Count == 5 )
					{
						inkickers.Add(incards[z]);
					}
					else
					{
						innonkickers.Add(incards[z]);
					}
				}
			}
		else // we have five cards
			if( nextsuitnum == 5 )
			{
				// ignore all cards that are not the suit, save the five elements in sequence
				for( int z = 0; z < incards.Count; z++ )
				{
					if( incards[z].CardSuit != nextsuit || innonkickers.Count == 5 )
					{
						inkickers.Add(incards[z]);
					}
					else
					{
						innonkickers.Add(incards[z]);
					}
				}
			}
		
		return true;
	}

	/// <summary>
	/// Looks for four equal ranks in a row among the first seven sorted cards. The highest
	/// remaining card is the kicker: card 4 when the four start at the top, otherwise card 0. For
	/// example, A K K K K gives K K K K with an A kicker.
	/// </summary>
	private bool IsFourOfAKindHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		int n1 = 0;
		int n2 = 0;
		int n3 = 0;
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		for( int z = 0; z < 4; z++ )
		{
			n1 = incards[z].CardRank - incards[z + 1].CardRank;
			n2 = incards[z + 1].CardRank - incards[z + 2].CardRank;
			n3 = incards[z + 2].CardRank - incards[z + 3].CardRank;
			
			// to have same values they must not be apart (difference is zero)
			if( (n1 == 0) && (n2 == 0) && (n3 == 0) )
			{
				if( z == 0 )
				{
					innonkickers.Add(incards[0]);
					innonkickers.Add(incards[1]);
					innonkickers.Add(incards[2]);
					innonkickers.Add(incards[3]);
					inkickers.Add(incards[4]);
				}
				else
					if( z == 1 )
					{
						innonkickers.Add(incards[1]);
						innonkickers.Add(incards[2]);
						innonkickers.Add(incards[3]);
						innonkickers.Add(incards[4]);
						inkickers.Add(incards[0]);
					}
				else
						if( z == 2 )
						{
							innonkickers.Add(incards[2]);
							innonkickers.Add(incards[3]);
							innonkickers.Add(incards[4]);
							innonkickers.Add(incards[5]);
							inkickers.Add(incards[0]);
						}
				else
							if( z == 3 )
							{
								innonkickers.Add(incards[3]);
								innonkickers.Add(incards[4]);
								innonkickers.Add(incards[5]);
								innonkickers.Add(incards[6]);
								inkickers.Add(incards[0]);
							}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Tries twelve fixed index patterns on the sorted cards, six with the three of a kind before
	/// the pair and six with the pair first, and takes the first match; the two unused cards become
	/// kickers. For example, Q Q Q 9 9 5 2 matches the first pattern.
	/// </summary>
	private bool IsFullHouseHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[1].CardRank == incards[2].CardRank) && 
				(incards[3].CardRank == incards[4].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[1].CardRank == incards[2].CardRank) && 
				(incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[3]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[1].CardRank == incards[2].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[3]);
			inkickers.Add(incards[4]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[2].CardRank == incards[3].CardRank) && 
				(incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[2].CardRank == incards[3].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[4]);
			return true;
		}
		
		if( (incards[2].CardRank == incards[3].CardRank) && (incards[3].CardRank == incards[4].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[1]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[2].CardRank == incards[3].CardRank) && 
				(incards[3].CardRank == incards[4].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[3].CardRank == incards[4].CardRank) && 
				(incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[2]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[4].CardRank == incards[5].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[2]);
			inkickers.Add(incards[3]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[3].CardRank == incards[4].CardRank) && 
				(incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[4].CardRank == incards[5].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[3]);
			return true;
		}
		
		if( (incards[2].CardRank == incards[3].CardRank) && (incards[4].CardRank == incards[5].CardRank) && 
				(incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[1]);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Takes the first run of three equal ranks in the sorted cards, so the highest set is chosen,
	/// and keeps the other four cards in order as kickers.
	/// </summary>
	private bool IsThreeOfAKindHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		for( int z = 0; z < 5; z++ )
		{
			if( (incards[z].CardRank == incards[z + 1].CardRank) && (incards[z + 1].CardRank == incards[z + 2].CardRank) )
			{
				innonkickers.Add(incards[z]);
				innonkickers.Add(incards[z + 1]);
				innonkickers.Add(incards[z + 2]);
				
				if( z == 0 )
				{
					inkickers.Add(incards[3]);
					inkickers.Add(incards[4]);
					inkickers.Add(incards[5]);
					inkickers.Add(incards[6]);
				}
				else
					if( z == 1 )
					{
						inkickers.Add(incards[0]);
						inkickers.Add(incards[4]);
						inkickers.Add(incards[5]);
						inkickers.Add(incards[6]);
					}
				else
						if( z == 2 )
						{
							inkickers.Add(incards[0]);
							inkickers.Add(incards[1]);
							inkickers.Add(incards[5]);
							inkickers.Add(incards[6]);
						}
				else
							if( z == 3 )
							{
								inkickers.Add(incards[0]);
								inkickers.Add(incards[1]);
								inkickers.Add(incards[2]);
								inkickers.Add(incards[6]);
							}
				else
								if( z == 4 )
								{
									inkickers.Add(incards[0]);
									inkickers.Add(incards[1]);
									inkickers.Add(incards[2]);
									inkickers.Add(incards[3]);
								}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Tries ten fixed index patterns on the sorted cards for two separate pairs and takes the
	/// first match, so higher pairs win; the other three cards are kickers in order. For example, K
	/// K 9 9 7 4 2 keeps 7, 4 and 2 as kickers.
	/// </summary>
	private bool IsTwoPairHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// has to have a length of 7
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[2].CardRank == incards[3].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			
			inkickers.Add(incards[4]);
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[3].CardRank == incards[4].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			
			inkickers.Add(incards[2]);
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[2]);
			inkickers.Add(incards[3]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[0].CardRank == incards[1].CardRank) && (incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[0]);
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[2]);
			inkickers.Add(incards[3]);
			inkickers.Add(incards[4]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[3].CardRank == incards[4].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[5]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[3]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[1].CardRank == incards[2].CardRank) && (incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[1]);
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[3]);
			inkickers.Add(incards[4]);
			return true;
		}
		
		if( (incards[2].CardRank == incards[3].CardRank) && (incards[4].CardRank == incards[5].CardRank) )
		{
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[1]);
			inkickers.Add(incards[6]);
			return true;
		}
		
		if( (incards[2].CardRank == incards[3].CardRank) && (incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[2]);
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[1]);
			inkickers.Add(incards[4]);
			return true;
		}
		
		if( (incards[3].CardRank == incards[4].CardRank) && (incards[5].CardRank == incards[6].CardRank) )
		{
			innonkickers.Add(incards[3]);
			innonkickers.Add(incards[4]);
			innonkickers.Add(incards[5]);
			innonkickers.Add(incards[6]);
			
			inkickers.Add(incards[0]);
			inkickers.Add(incards[1]);
			inkickers.Add(incards[2]);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Takes the first adjacent equal pair in the sorted cards, the highest pair, and keeps the
	/// other five cards in order as kickers.
	/// </summary>
	private bool IsOnePairHand(List<PlayCard> incards, List<PlayCard> innonkickers, List<PlayCard> inkickers)
	{
		// remove any previous kickers
		innonkickers.Clear();
		inkickers.Clear();
		
		// has to have a length of 7 - jokerless games only!
		if( incards.Count < HOLDEM_HAND_TOTAL_COUNT )
		{
			return false;
		}
		
		for( int z = 0; z < 6; z++ )
		{
			if( incards[z].CardRank == incards[z + 1].CardRank )
			{
				innonkickers.Add(incards[z]);
				innonkickers.Add(incards[z + 1]);
				
				if( z == 0 )
				{
					inkickers.Add(incards[2]);
					inkickers.Add(incards[3]);
					inkickers.Add(incards[4]);
					inkickers.Add(incards[5]);
					inkickers.Add(incards[6]);
				}
				else
					if( z == 1 )
					{
						inkickers.Add(incards[0]);
						inkickers.Add(incards[3]);
						inkickers.Add(incards[4]);
						inkickers.Add(incards[5]);
						inkickers.Add(incards[6]);
					}
				else
						if( z == 2 )
						{
							inkickers.Add(incards[0]);
							inkickers.Add(incards[1]);
							inkickers.Add(incards[4]);
							inkickers.Add(incards[5]);
							inkickers.Add(incards[6]);
						}
				else
							if( z == 3 )
							{
								inkickers.Add(incards[0]);
								inkickers.Add(incards[1]);
								inkickers.Add(incards[2]);
								inkickers.Add(incards[5]);
								inkickers.Add(incards[6]);
							}
				else
								if( z == 4 )
								{
									inkickers.Add(incards[0]);
									inkickers.Add(incards[1]);
									inkickers.Add(incards[2]);
									inkickers.Add(incards[3]);
									inkickers.Add(incards[6]);
								}
				else
									if( z == 5 )
									{
										inkickers.Add(incards[0]);
										inkickers.Add(incards[1]);
										inkickers.Add(incards[2]);
										inkickers.Add(incards[3]);
										inkickers.Add(incards[4]);
									}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Gives the display name for a hand rank; a value not listed gives "No Card".
	/// </summary>
	private string PokerRankToString(PokerController.PokerRank inpokerrank)
	{
		string result = string.Empty;
		
		switch( inpokerrank )
		{
		case PokerController.PokerRank.HIGH_CARD:
			result = "High Card";
			break;
			
		case PokerController.PokerRank.ONE_PAIR:
			result = "One Pair";
			break;
			
		case PokerController.PokerRank.TWO_PAIR:
			result = "Two Pair";
			break;
			
		case PokerController.PokerRank.THREE_OF_A_KIND:
			result = "Three Of A Kind";
			break;
			
		case PokerController.PokerRank.STRAIGHT:
			result = "Straight";
			break;
			
		case PokerController.PokerRank.FLUSH:
			result = "Flush";
			break;
			
		case PokerController.PokerRank.FULL_HOUSE:
			result = "Full House";
			break;
			
		case PokerController.PokerRank.FOUR_OF_A_KIND:
			result = "Four Of A Kind";
			break;
			
		case PokerController.PokerRank.STRAIGHT_FLUSH:
			result = "Straight Flush";
			break;
			
		case PokerController.PokerRank.ROYAL_FLUSH:
			result = "Royal Flush";
			break;
			
		default:
			result = "No Card";
			break;
		}
		return result;
	}
	
	/// <summary>
	/// Maps each card to a face value from 1 for a low ace up to 14 for an ace, jokers counting 0,
	/// and returns the sum.
	/// </summary>
	private int KickerSum(List<PlayCard> inkickercards)
	{
		int nextsum = 0;
		
		for( int z = 0; z < inkickercards.Count; z++ )
		{
			switch( inkickercards[z].CardRank )
			{
			case PlayCard.Rank.RANK_LOWACE:
				nextsum += 1;
				break;
				
			case PlayCard.Rank.RANK_2:
				nextsum += 2;
				break;
				
			case PlayCard.Rank.RANK_3:
				nextsum += 3;
				break;
				
			case PlayCard.Rank.RANK_4:
				nextsum += 4;
				break;
				
			case PlayCard.Rank.RANK_5:
				nextsum += 5;
				break;
				
			case PlayCard.Rank.RANK_6:
				nextsum += 6;
				break;
				
			case PlayCard.Rank.RANK_7:
				nextsum += 7;
				break;
				
			case PlayCard.Rank.RANK_8:
				nextsum += 8;
				break;
				
			case PlayCard.Rank.RANK_9:
				nextsum += 9;
				break;
				
			case PlayCard.Rank.RANK_10:
				nextsum += 10;
				break;
				
			case PlayCard.Rank.RANK_J:
				nextsum += 11;
				break;
				
			case PlayCard.Rank.RANK_Q:
				nextsum += 12;
				break;
				
			case PlayCard.Rank.RANK_K:
				nextsum += 13;
				break;
				
			case PlayCard.Rank.RANK_A:
				nextsum += 14;
				break;
				
			case PlayCard.Rank.RANK_JOKER:
				break;
				
			default:
				break;
			}
		}
		return nextsum;
	}

    // called by editor DebugCards object for showdown testing
    private void DebugShuffle()
    {
        _dealerDelay1 = 0.1f;
        _dealerDelay1_H = 0.025f;
        _dealerDelay2 = 0.05f;
        _dealerDelay3 = 0.25f;

        _dealerCards.Clear();

        // player vs two AIs - wins checking
        _dealerCards.Add(_cards[2]);
        _dealerCards.Add(_cards[8]);
        _dealerCards.Add(_cards[24]);
        _dealerCards.Add(_cards[23]);
        _dealerCards.Add(_cards[31]);
        _dealerCards.Add(_cards[37]);
        _dealerCards.Add(_cards[32]);
        _dealerCards.Add(_cards[4]);
        _dealerCards.Add(_cards[40]);
        _dealerCards.Add(_cards[48]);            
        _dealerCards.Add(_cards[49]);
        _dealerCards.Add(_cards[50]);
        _dealerCards.Add(_cards[12]);
        _dealerCards.Add(_cards[51]);
        _dealerCards.Add(_cards[5]);
        _dealerCards.Add(_cards[39]);
        _dealerCards.Add(_cards[20]);

		//.. "showing" the cards locations on the table
		GameObject nextcc0 = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/CardLocations/CardDeckStart_0");
		PositionCardsInALine(ref nextcc0, ref _dealerCards);
		
        // do states and message for shuffle
        StartCoroutine(ShuffleMessage());

        // stay in this state (skip? usually needs cycles)
        _currentPokerDealerControllerState = PokerDealerControllerState.DealerIdle;
    }

    // uses card suit-rank code to get card GameObject reference
    private GameObject CardFromString(string instring)
    {
        string nextsuit = string.Empty;
        string nextrank = string.Empty;
        int suitvalue = 0;
        int rankvalue = 0;

        nextsuit = instring[1].ToString();
        nextrank = instring[0].ToString();

        if (nextsuit == "C")
        {
            suitvalue = 0;
        }
        else
            if (nextsuit == "D")
            {
                suitvalue = 1;
            }
            else
                if (nextsuit == "H")
                {
                    suitvalue = 2;
                }
                else
                    if (nextsuit == "S")
                    {
                        suitvalue = 3;
                    }

        if (nextrank == "A")
        {
            rankvalue = 0;
        }
        else if (nextrank == "2")
        {
            rankvalue = 1;
        }
        else if (nextrank == "3")
        {
            rankvalue = 2;
        }
        else if (nextrank == "4")
        {
            rankvalue = 3;
        }
        else if (nextrank == "5")
        {
            rankvalue = 4;
        }
        else if (nextrank == "6")
        {
            rankvalue = 5;
        }
        else if (nextrank == "7")
        {
            rankvalue = 6;
        }
        else if (nextrank == "8")
        {
            rankvalue = 7;
        }
        else if (nextrank == "9")
        {
            rankvalue = 8;
        }
        else if (nextrank == "0")
        {
            rankvalue = 9;
        }
        else if (nextrank == "J")
        {
            rankvalue = 10;
        }
        else if (nextrank == "Q")
        {
            rankvalue = 11;
        }
        else if (nextrank == "K")
        {
            rankvalue = 12;
        }
        else
        {
            rankvalue = 0;
        }

        return (_cards[(suitvalue * rankvalue)].PlayCardGO);
    }

    // reset GUI and counters back to original state
    private void Reset()
    {
        // game controller should do this when changing back from poker for convenience of by object only users, but let's be safe
        _defaultPlayerStartAmount = 750.0f;
        _currentDealerButtonPositionIndex = 3;
        _currentPlayerTurnIndex = 0;
        _currentPotAmount = 0.0f;
        _lastBetAmount = 0.0f;
        _smallBlindAmount = 5.0f;
        _bigBlindFactor = 2.0f;
        _localPlayerRoundActAmount = 0.0f;
        _currentBettingRound = "NewRound";
        _nextNumberOfPlayersToServe = 0;
        _nextNumberOfPlayersServed = 0;
        _currentPlayerBetting = null;
        _guiNextPlayer = null;
        _bettingRoundNumber = 1;
        _playerTurnNumber = 1;
        _numberOfFinalPlayers = 0;
        _isSingleShowdown = false;
        _numberOfChecks = 0;
        _numberOfAllIns = 0;
        _allInRedFlag = false;
        _inShowdown = false;
        _roundCounter = 0;

        ClearHistory();

        _guiShowPlayerAmount = false;
        _guiShowGameMessageArea = false;
        _guiShowShowdownList = false;
        _guiShowTotalPotAmount = false;
        _guiShowHint = false;
        _guiShowOptionsMenu = false;
        _guiShowArcadeScore = false;
        _guiShowYouWin = false;
        _guiLocalPlayerArcadeScore = 0.0f;
        _showdownLinesIndex = 0;
        _msgGame = string.Empty;
        _msgPotAmount = string.Empty;
        _msgHint = string.Empty;
        _msgBetDecision = string.Empty;
        _msgShowdownLines.Clear();
    }



#region PokerDealerControllerGUI
    /// <summary>
    /// Computes all panel sizes from the screen size on the first call only, picks the GUI skin
    /// from the detected screen size with the first skin as fallback, then draws each panel whose
    /// flag is set.
    /// </summary>
    void OnGUI()
    {
        if (!_calcGUIOnce)
        {
            _heightSpacing = (int)(Screen.height * 0.008F);
            
            _menuLeftOffset = (int)(Screen.width * 0.03F);
            _menuTopOffset = (int)(Screen.height * 0.03F);
            _playerAmountWidth = (int)(Screen.width * 0.33F);
            _playerAmountHeight = (int)(Screen.height * 0.08F);
            _totalPotAmountWidth = (int)(Screen.width * 0.34F);
            _totalPotAmountHeight = (int)(Screen.height * 0.12F);
            _arcadeScoreWidth = (int)(Screen.width * 0.29F);
            _arcadeScoreHeight = (int)(Screen.height * 0.1F);
            _showdownLineWidth = (int)(Screen.width * 0.6F);
            _showdownLineHeight = (int)(Screen.height * 0.14F);
            _gameMsgWidth = (int)(Screen.width * 0.6F);
            _gameMsgHeight = (int)(Screen.height * 0.26F);
            _gameMsgWidth2 = (int)(Screen.width * 0.55F);
            _gameOptionsWidth = (int)(Screen.width * 0.3F);
            _gameOptionsHeight = (int)(Screen.height * 0.1F);
            _gameGO = GameObject.Find("Game");
            _calcGUIOnce = true;
        }
        
        if( GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.small )
        {
            GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[0];
        }
        else
            if( GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.normal )
            {
                GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[1];
            }
        else
                if( GameControllerPoker.DetectedScreenSize == GameControllerPoker.ScreenSize.large )
                {
                    GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[2];
                }
        else
        {
            GUI.skin = _gameGO.GetComponent<GameControllerPoker>().guiskinset[0];
        }
        
        // Rows stack down the right edge by seat index. For example, on a 1080-pixel-high screen
        // the rows are 86 high with 8 spacing from a top offset of 32, so seat 2's row starts at
        // 32 + 172 + 16 = 220.
        if( _guiShowPlayerAmount )
        {
            _menuLeftOffset = (int)(Screen.width - _playerAmountWidth - (Screen.width * 0.03F));
            _menuTopOffset = (int)(Screen.height * 0.03F);

            for( int x = 0; x < _players.Count; x++ )
            {
                _guiNextPlayer = _players[x].GetComponent<PokerPlayer>();
                
                if( _guiNextPlayer.IsNPC )
                {
                    GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset + (x * _playerAmountHeight) + (x * _heightSpacing), _playerAmountWidth, _playerAmountHeight), string.Empty);
                    GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset + (x * _playerAmountHeight) + (x * _heightSpacing), _playerAmountWidth, _playerAmountHeight), 
                              _guiNextPlayer.Name + ": $" + _guiNextPlayer.Score + " " + _guiNextPlayer.GetPlaySuffix(_guiNextPlayer.HistoryLastPlay));
                }
                else
                {
                    GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset + (x * _playerAmountHeight) + (x * _heightSpacing), _playerAmountWidth, _playerAmountHeight), string.Empty);
                    GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset + (x * _playerAmountHeight) + (x * _heightSpacing), _playerAmountWidth, _playerAmountHeight), 
                              _guiNextPlayer.Name + ": $" + _guiNextPlayer.Score + " " + _guiNextPlayer.GetPlaySuffix(_guiNextPlayer.HistoryLastPlay));
                }
            }
        }
        
        
        // pot, required amount and options button
        if (_guiShowTotalPotAmount)
        {
            _msgPotAmount = "Total Pot: $" + _currentPotAmount;

            _menuLeftOffset = Screen.width - _totalPotAmountWidth - (int)(Screen.width * 0.02F);
            _menuTopOffset = (int)(Screen.height - (_totalPotAmountHeight * 2) - (Screen.height * 0.07F));
            GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset, _totalPotAmountWidth, _totalPotAmountHeight), string.Empty);

            GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset, _totalPotAmountWidth, _totalPotAmountHeight), _msgPotAmount);

            _menuTopOffset = (int)(Screen.height - _totalPotAmountHeight - (Screen.height * 0.07F) + _heightSpacing);
            GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset, _totalPotAmountWidth, _totalPotAmountHeight), string.Empty);

            GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset, _totalPotAmountWidth, _totalPotAmountHeight), "Required: $" + _localPlayerRoundActAmount);

            _menuTopOffset = (int)(Screen.height - (_totalPotAmountHeight * 3) - (Screen.height * 0.07F));

            // bottom screen button
            if (GUI.Button(new Rect(_menuLeftOffset, _menuTopOffset, _totalPotAmountWidth * 0.7F, _totalPotAmountHeight* 0.9F), "Options Menu"))
            {
                _guiShowOptionsMenu = true;
            }
        }

        // show 'Score'
        if (_guiShowArcadeScore)
        {
            for (int x = 0; x < _joinedPlayers.Count; x++)
            {
                if (!_joinedPlayers[x].GetComponent<PokerPlayer>().IsNPC)
                {
                    _guiLocalPlayerArcadeScore = _joinedPlayers[x].GetComponent<PokerPlayer>().ArcadeScore;
                }
            }

            _menuLeftOffset = (int)(Screen.width * 0.03F);
            _menuTopOffset = (int)(Screen.height * 0.03F);
            GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset, _arcadeScoreWidth, _arcadeScoreHeight), "SCORE: " + _guiLocalPlayerArcadeScore);
        }

        // game options GUI menu
        if (_guiShowOptionsMenu)
        {
            if (GUI.Button(new Rect(Screen.width * 0.2F, Screen.height * 0.45F, _gameOptionsWidth, _gameOptionsHeight), "Exit Caldaro Poker"))
            {
                Application.Quit();
            }

            if (GUI.Button(new Rect((Screen.width * 0.2F) + (_gameOptionsWidth * 1.1F), Screen.height * 0.45F, _gameOptionsWidth, _gameOptionsHeight), "Cancel"))
            {
                _guiShowOptionsMenu = false;
            }
        }

        // 'You Win' banner
        if (_guiShowYouWin)
        {
            GUI.Box(new Rect(0F, Screen.height / 2F, Screen.width, Screen.height * 0.1F), "You Win!");
        }

        // temp showdown player list
        if( _guiShowShowdownList )
        {
            _menuLeftOffset = (int)(Screen.width * 0.03F);
            _menuTopOffset = (int)(Screen.height * 0.03F);
            for( int z = 0; z < _numberOfFinalPlayers; z++ )
            {
                GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset + (z * _showdownLineHeight) + (z * _heightSpacing), _showdownLineWidth, _showdownLineHeight), string.Empty);
                GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset + (z * _showdownLineHeight) + (z * _heightSpacing), _showdownLineWidth, _showdownLineHeight), 
                          _msgShowdownLines[z]);
            }
        }
        
        // game message is at bottom
        if(_guiShowGameMessageArea)
        {
            _menuLeftOffset = (int)(Screen.width * 0.03F);
            _menuTopOffset = (int)(Screen.height - _gameMsgHeight - (Screen.height * 0.11F));
            GUI.Box(new Rect(_menuLeftOffset, _menuTopOffset, _gameMsgWidth, _gameMsgHeight), string.Empty);
            GUI.Label(new Rect(_menuLeftOffset, _menuTopOffset, _gameMsgWidth2, _gameMsgHeight), _msgGame);
        }
    }
#endregion

    void OnDestroy() 
    {

    }
}
