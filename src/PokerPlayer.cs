/*
 * Holds one seat's poker state as a Unity component: identity, scores, per-hand betting flags, the
 * pocket and evaluated card lists, and the last recorded play. Start calls Reset, which turns the
 * player back into an NPC named "NPC" with every scalar flag cleared. As a result, values set from
 * outside before Start runs are lost. TurnRequest and NewRoundRequest pass the turn to either the
 * NPC or the human controller component on the same GameObject, chosen by IsNPC. The other state
 * is exposed through plain get/set properties with no checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokerPlayer : MonoBehaviour 
{

	private GameObject _dealer;

	private int _pokerPlayerId;
	private string _pokerPlayerName;
	private float _pokerPlayerScore;
	private bool _isNPC;

	private GameObject _seat;
	private GameObject _nameTag;
	private float _pokerPlayerArcadeScore;

	/// <summary>
	/// Both completion flags start as true here, and Reset sets them back to true.
	/// </summary>
	private bool _currentBettingDecisionCompleted = true;
	private bool _currentNewRoundDecisionCompleted = true;

	private PokerPlayDecision _currentBettingDecision;
	private float _currentRaiseAmount;

	private bool _canCheck;
	private bool _hasFolded;
	private bool _allIn;
	private float _allInAmount;

	private bool _madeSmallBlindBet;
	private bool _madeBigBlindBet;

	private bool _roundActPending;
	private float _roundActAmount;

	private bool _canLookAround;
	private PokerController.PokerRank _currentHandRank;
	private bool _isEliminated;

	/// <summary>
	/// The three card lists are created once and never replaced, and Reset does not clear them, so
	/// cards stay in them across a Reset.
	/// </summary>
	private List<PlayCard> _pocketCards = new List<PlayCard>();
	private List<PlayCard> _nonKickerCards = new List<PlayCard>();
	private List<PlayCard> _kickerCards = new List<PlayCard>();

	/// <summary>
	/// The last play and its amount feed GetPlaySuffix; Reset sets the play to PokerPlayNull, which
	/// renders as "(***)", and the amount to 0.
	/// </summary>
	private PokerPlayDecision _historyLastPlay;
	private float _historyLastPlayAmount;

	/// <summary>
	/// Unity runs Start after the component is created but before its first frame update. Calling
	/// Reset here overwrites anything assigned in between, such as Id, Name or IsNPC set right
	/// after instantiation.
	/// </summary>
	void Start () 
	{
		Reset();
	}

	void FixedUpdate()
	{
		
	}

	void OnDestroy()
	{
		
	}

	public GameObject CurrentDealer
	{
		get{ return _dealer; }
		set{ _dealer = value; }
	}

	/// <summary>
	/// Returns the live list rather than a copy, so any change a caller makes is seen by every
	/// other holder of this player.
	/// </summary>
	public List<PlayCard> GetPocketCards()
	{
		return _pocketCards;
	}

	public List<PlayCard> GetNonKickerCards()
	{
		return _nonKickerCards;
	}

	public List<PlayCard> GetKickerCards()
	{
		return _kickerCards;
	}

	public int Id
	{
		get{ return _pokerPlayerId; }
		set{ _pokerPlayerId = value; }
	}

	public string Name
	{
		get{ return _pokerPlayerName; }
		set{ _pokerPlayerName = value; }
	}

	public float Score
	{
		get{ return _pokerPlayerScore; }
		set{ _pokerPlayerScore = value; }
	}

	public bool IsNPC
	{
		get{ return _isNPC; }
		set{ _isNPC = value; }
	}

	public GameObject Seat
	{
		get{ return _seat; }
		set{ _seat = value; }
	}

	public GameObject NameTag
	{
		get{ return _nameTag; }
		set{ _nameTag = value; }
	}

	public float ArcadeScore
	{
		get{ return _pokerPlayerArcadeScore; }
		set{ _pokerPlayerArcadeScore = value; }
	}

	public bool CurrentDecisionCompleted
	{
		get{ return _currentBettingDecisionCompleted; }
		set{ _currentBettingDecisionCompleted = value; }
	}

	public bool CurrentNewRoundDecisionCompleted
	{
		get{ return _currentNewRoundDecisionCompleted; }
		set{ _currentNewRoundDecisionCompleted = value; }
	}

	public PokerPlayDecision CurrentBettingDecision
	{
		get{ return _currentBettingDecision; }
		set{ _currentBettingDecision = value; }
	}

	public float CurrentRaiseAmount
	{
		get{ return _currentRaiseAmount; }
		set{ _currentRaiseAmount = value; }
	}

	public bool CanCheck
	{
		get{ return _canCheck; }
		set{ _canCheck = value; }
	}

	public bool HasFolded
	{
		get{ return _hasFolded; }
		set{ _hasFolded = value; }
	}

	public bool AllIn
	{
		get{ return _allIn; }
		set{ _allIn = value; }
	}

	public float AllInAmount
	{
		get{ return _allInAmount; }
		set{ _allInAmount = value; }
	}

	public bool MadeSmallBlindBet
	{
		get{ return _madeSmallBlindBet; }
		set{ _madeSmallBlindBet = value; }
	}

	public bool MadeBigBlindBet
	{
		get{ return _madeBigBlindBet; }
		set{ _madeBigBlindBet = value; }
	}

	public bool RoundActPending
	{
		get{ return _roundActPending; }
		set{ _roundActPending = value; }
	}

	public float RoundActAmount
	{
		get{ return _roundActAmount; }
		set{ _roundActAmount = value; }
	}

	public bool CanLookAround
	{
		get{ return _canLookAround; }
		set{ _canLookAround = value; }
	}

	public PokerController.PokerRank CurrentHandRank
	{
		get{ return _currentHandRank; }
		set{ _currentHandRank = value; }
	}

	public bool IsEliminated
	{
		get{ return _isEliminated; }
		set{ _isEliminated = value; }
	}

	public PokerPlayDecision HistoryLastPlay
	{
		get{ return _historyLastPlay; }
		set{ _historyLastPlay = value; }
	}

	public float HistoryLastPlayAmount
	{
		get{ return _historyLastPlayAmount; }
		set{ _historyLastPlayAmount = value; }
	}

	/// <summary>
	/// Fetches PokerNPCController when IsNPC is true, otherwise PokerPlayerController, from this
	/// same GameObject and forwards the request. If that component is absent, GetComponent yields
	/// null and the call throws.
	/// </summary>
	public void TurnRequest()
	{
		GameObject myPokerPlayer = gameObject;

		PokerPlayerController myPokerPlayerController = null;
		PokerNPCController myPokerNPCController = null;

		if( _isNPC )
		{
			myPokerNPCController = myPokerPlayer.GetComponent<PokerNPCController>();
			myPokerNPCController.TurnRequest();
		}
		else
		{
			myPokerPlayerController = myPokerPlayer.GetComponent<PokerPlayerController>();
			myPokerPlayerController.TurnRequest();
		}
	}

	/// <summary>
	/// Uses the same NPC-or-human dispatch as TurnRequest, forwarding the new-round prompt instead.
	/// </summary>
	public void NewRoundRequest()
	{
		GameObject myPokerPlayer = gameObject;

		PokerPlayerController myPokerPlayerController = null;
		PokerNPCController myPokerNPCController = null;

		if( _isNPC )
		{
			myPokerNPCController = myPokerPlayer.GetComponent<PokerNPCController>();
			myPokerNPCController.NewRoundRequest();
		}
		else
		{
			myPokerPlayerController = myPokerPlayer.GetComponent<PokerPlayerController>();
			myPokerPlayerController.NewRoundRequest();
		}
	}

	/// <summary>
	/// Raise and both all-in kinds append the stored HistoryLastPlayAmount whatever play is passed,
	/// so that field must hold the right amount first. For example, a raise with an amount of 50
	/// gives "(R50)".
	/// </summary>
	public string GetPlaySuffix( PokerPlayDecision play )
	{
		if( play == PokerPlayDecision.PokerPlayCheck )
		{
			return "(CHK)";
		}
		else if( play == PokerPlayDecision.PokerPlayFold )
		{
			return "(F)";
		}
		else if( play == PokerPlayDecision.PokerPlayCall )
		{
			return "(C)";
		}
		else if( play == PokerPlayDecision.PokerPlayRaise )
		{
			return "(R" + _historyLastPlayAmount + ")";
		}
		else if( play == PokerPlayDecision.PokerPlayAllIn )
		{
			return "(A" + _historyLastPlayAmount + ")";
		}
		else if( play == PokerPlayDecision.PokerPlayAllInCheck )
		{
			return "(A" + _historyLastPlayAmount + ")";
		}
		else if( play == PokerPlayDecision.PokerPlayNull )
		{
			return "(***)";
		}

		// Only reachable for a value outside the declared enum members, which is then shown as a
		// check.
		return "(CHK)";
	}

	public enum PokerPlayDecision
	{
		PokerPlayCheck,
		PokerPlayFold,
		PokerPlayCall,
		PokerPlayRaise,
		PokerPlayAllIn,
		PokerPlayAllInCheck,
		PokerPlayNull
	}

	/// <summary>
	/// Restores every scalar field, including Id, Name and IsNPC, so calling it on a human player
	/// makes it an NPC again. The card lists, dealer, seat and name tag are left as they are.
	/// </summary>
	public void Reset()
	{
		_pokerPlayerId = 0;
		_pokerPlayerName = "NPC";
		_pokerPlayerScore = 0;
		_isNPC = true;
		_pokerPlayerArcadeScore = 0;
		_currentBettingDecisionCompleted = true;
		_currentNewRoundDecisionCompleted = true;
		_currentBettingDecision = PokerPlayDecision.PokerPlayCheck;
		_currentRaiseAmount = 0;
		_canCheck = false;
		_hasFolded = false;
		_allIn = false;
		_allInAmount = 0;
		_madeSmallBlindBet = false;
		_madeBigBlindBet = false;
		_roundActPending = false;
		_roundActAmount = 0;
		_canLookAround = false;
		_currentHandRank = PokerController.PokerRank.HIGH_CARD;
		_isEliminated = false;
		_historyLastPlay = PokerPlayDecision.PokerPlayNull;
		_historyLastPlayAmount = 0;
	}
}
