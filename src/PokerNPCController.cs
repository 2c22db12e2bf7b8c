/*
 * Picks a betting decision for a computer-controlled poker seat each time TurnRequest is called,
 * and writes it to the PokerPlayer on the same GameObject. Each turn first rebuilds a seven-card
 * view of the pocket and community cards, padded with filler cards, and has the dealer rank it. It
 * then draws random numbers that every later step of that turn shares. With two or more active
 * players the decision goes through EvaluatorVS2OrMore: EvaluatorVSCalc sets a group of should*
 * flags, and the fourth, fifth and sixth passes overwrite them in that order, so the later passes
 * win. NewRoundRequest and NewBettingRound reset the per-hand and per-round counters that those
 * passes read.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Needs a PokerPlayer component on the same GameObject, and that player's CurrentDealer must carry
/// a PokerDealerController; Start fetches both once.
/// </summary>
public class PokerNPCController : MonoBehaviour {
  private PokerDealerController _mPokerDealer;
  private PokerPlayer _mPokerPlayer;
  /// <summary>
  /// BuildShadowHand recomputes this on every decision. Before the flop it is set when both pocket
  /// cards share a suit; later it is set when any one of the four real suits appears at least three
  /// times among the seven cards.
  /// </summary>
  private bool _possibleFlush;
  /// <summary>
  /// Set when the two pocket cards share a rank; recomputed on every decision.
  /// </summary>
  private bool _possiblePocketsMatch;
  /// <summary>
  /// RecalcBluffFactor redraws this at even odds on every decision; only EvaluatorInitialBet reads
  /// it.
  /// </summary>
  private bool _bluffing;
  /// <summary>
  /// Incremented whenever a bluff raise is chosen; only NewRoundRequest resets it.
  /// </summary>
  private uint _bluffCount;
  /// <summary>
  /// Grows on every NumberOfPlayerActionFeature scan for each matching opponent entry with a raise
  /// amount above CRITICAL_ALLIN. Only NewRoundRequest resets it, so one history entry can be
  /// counted many times in a hand.
  /// </summary>
  private uint _raiseSurge;
  private uint _raiseCount;
  private uint _raiseCountLimit = 5;
  /// <summary>
  /// Raises this seat has started in the current betting round. NewBettingRound resets it, and
  /// EvaluatorVSCalcFifthPass forces a call once it reaches the limit.
  /// </summary>
  private uint _starterRaiseCount;
  /// <summary>
  /// The value compared is always the one EvaluatorVSCalcFifthPass writes (2 or 3) just before its
  /// only check, so this initial 3 and the 1 set in NewRoundRequest are never compared.
  /// </summary>
  private uint _starterRaiseCountLimit = 3;
  /// <summary>
  /// Scratch lists that BuildShadowHand fills and then empties; only the rank computed from them
  /// outlives the call.
  /// </summary>
  private List<PlayCard> _currentHand = new List<PlayCard>();
  private List<PlayCard> _currentNonKickers = new List<PlayCard>();
  private List<PlayCard> _currentKickers = new List<PlayCard>();
  /// <summary>
  /// Rank the dealer computed for the padded hand; CurrentHandStrength collapses it into tiers 0 to
  /// 5.
  /// </summary>
  private PokerController.PokerRank _currentShadowPokerRank;
  /// <summary>
  /// Base raise unit; raise sizes elsewhere are 1 to 4 multiples of it, i.e. 5, 10, 15 or 20.
  /// </summary>
  private const float MIN_RAISE_AMOUNT = 5;
  private float _raiseMultiplier = 1;
  /// <summary>
  /// Serves both as a low-stack threshold (a score of 5 or less) and as a multiplier: 18 × 5 = 90
  /// and 20 × 5 = 100 in EvaluatorVS2OrMore, and 4 × 5 = 20 for the richest-seat raise.
  /// </summary>
  private const float CRITICAL_SCORE = 5;
  /// <summary>
  /// Used as a stack threshold in EvaluatorVSCalcSixthPass, as the centre of the near-20 bet window
  /// in EvaluatorRaise, and as the round-4 raise size for the top strength tier.
  /// </summary>
  private const float CRITICAL_ALLIN = 20;
  /// <summary>
  /// Upper stack threshold in EvaluatorVSCalcSixthPass: scores from 20 up to but not including 40
  /// get the second all-in/fold table.
  /// </summary>
  private const float CRITICAL_ALLINHIGH = 40;
  /// <summary>
  /// Drawn once per decision in EvaluatorCurrentHand, with ranges 0–1, 0–2 and 0–3. Every pass of
  /// that decision shares them, so branches that test the same field move together rather than
  /// independently.
  /// </summary>
  private int _binaryRandomNumber;
  private int _triRandomNumber;
  private int _quadRandomNumber;
  /// <summary>
  /// Opponent action counts for the current and the previous betting round; each call to
  /// EvaluatorVS2OrMore resets and refreshes them.
  /// </summary>
  private uint numRaises;
  private uint numRaisesLastRound;
  private uint numCalls;
  private uint numCallsLastRound;
  private uint numFolds;
  private uint numFoldsLastRound;
  /// <summary>
  /// Decision flags that EvaluatorVSCalc sets and later passes overwrite. More than one can be true
  /// at once; EvaluatorVS2OrMore reads them in the order shouldAll, shouldFold, shouldRaise,
  /// shouldCall.
  /// </summary>
  private bool shouldAll;
  private bool shouldFold;
  private bool shouldRaise;
  /// <summary>
  /// Raise size paired with shouldRaise, taken before EvaluatorVS2OrMore applies its 1× or 2×
  /// multiplier.
  /// </summary>
  private float shouldRaiseAmount = 5;
  private bool shouldCall = true;

  /// <summary>
  /// Caches both collaborators. Every other method dereferences them, so they stay unset until
  /// Unity calls Start.
  /// </summary>
  void Start () {
    _mPokerPlayer = GetComponent<PokerPlayer>();
    _mPokerDealer = _mPokerPlayer.CurrentDealer.GetComponent<PokerDealerController>();
  }

  void OnDestroy () {
  }

  /// <summary>
  /// Entry point for the seat's turn. The decision is computed synchronously and stored before the
  /// completed flag is raised, so anything that sees the flag also sees the stored decision.
  /// </summary>
  public void TurnRequest () {
    _mPokerPlayer.CurrentBettingDecision = this.MakeDecision();
    _mPokerPlayer.CurrentDecisionCompleted = true;
  }

  /// <summary>
  /// Resets per-hand state when a new hand starts and acknowledges the request through
  /// CurrentNewRoundDecisionCompleted.
  /// </summary>
  public void NewRoundRequest () {
    _possibleFlush = false;
    _possiblePocketsMatch = false;
    _bluffing = false;
    _bluffCount = 0;
    _raiseSurge = 0;
    _raiseCount = 0;
    _raiseCountLimit = 5;
    _starterRaiseCount = 0;
    _starterRaiseCountLimit = 1;
    _mPokerPlayer.CurrentNewRoundDecisionCompleted = true;
  }

  /// <summary>
  /// Clearing _starterRaiseCount between betting rounds means the cap in EvaluatorVSCalcFifthPass
  /// counts only raises from the current round.
  /// </summary>
  public void NewBettingRound () {
    _raiseCount = 0;
    _starterRaiseCount = 0;
  }

  private PokerPlayer.PokerPlayDecision MakeDecision () {
    return MakeDecisionUtilityFunction();
  }

  /// <summary>
  /// The hand is ranked first because every evaluator reads _currentShadowPokerRank and the flush
  /// and pocket-pair flags.
  /// </summary>
  private PokerPlayer.PokerPlayDecision MakeDecisionUtilityFunction () {
    BuildShadowHand();
    return EvaluatorCurrentHand();
  }

  private void RecalcBluffFactor () {
    // Unity's integer Random.Range excludes its upper bound, so bluffChance is 0 or 1 and each
    // branch has a 50% chance.
    int bluffChance = Random.Range(0, 2);

    if (bluffChance == 0) {
      this._bluffing = false;
    } else if (bluffChance == 1) {
      this._bluffing = true;
    }
  }

  /// <summary>
  /// Builds a seven-card list from the two pocket cards, the community cards dealt so far and
  /// filler cards standing in for undealt ones. It then asks the dealer to rank the list and
  /// records the flush and pocket-pair flags.
  /// </summary>
  private void BuildShadowHand () {
    this._currentHand.Clear();
    this._currentNonKickers.Clear();
    this._currentKickers.Clear();
    this._possibleFlush = false;
    this._possiblePocketsMatch = false;

    // Pocket cards go first; GetPocketCards must hold at least two cards.
    this._currentHand.Add(_mPokerPlayer.GetPocketCards()[0]);
    this._currentHand.Add(_mPokerPlayer.GetPocketCards()[1]);

    // A pocket pair: the two pocket cards share a rank.
    if (_mPokerPlayer.GetPocketCards()[0].CardRank == _mPokerPlayer.GetPocketCards()[1].CardRank) {
      this._possiblePocketsMatch = true;
    }

    // Before the flop, five filler cards bring the list to seven. Their suits are none of the four
    // tallied below, so fillers never count toward a flush.
    if (_mPokerDealer.GetCommunityCards().Count == 0) {
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_UP, PlayCard.Rank.RANK_ALPHA_UP));
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_DOWN, PlayCard.Rank.RANK_BETA_UP));
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_UP, PlayCard.Rank.RANK_GAMMA_UP));
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_DOWN, PlayCard.Rank.RANK_THETA_UP));
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_UP, PlayCard.Rank.RANK_DELTA_UP));
    } else if (_mPokerDealer.GetCommunityCards().Count == 3) {
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[0]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[1]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[2]);

      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_UP, PlayCard.Rank.RANK_ALPHA_UP));
      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_DOWN, PlayCard.Rank.RANK_BETA_UP));
    } else if (_mPokerDealer.GetCommunityCards().Count == 4) {
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[0]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[1]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[2]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[3]);

      this._currentHand.Add(new PlayCard(PlayCard.Suit.SUIT_VOID_UP, PlayCard.Rank.RANK_ALPHA_UP));
    } else if (_mPokerDealer.GetCommunityCards().Count == 5) {
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[0]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[1]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[2]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[3]);
      this._currentHand.Add(_mPokerDealer.GetCommunityCards()[4]);
    }

    // The dealer fills the non-kicker and kicker lists as output. Only the returned rank is kept,
    // and the lists are cleared at the end.
    this._currentShadowPokerRank = _mPokerDealer.CalculatePokerHand(this._currentHand, this._currentNonKickers, this._currentKickers);

    int numberOfClubs = 0, numberOfDiamonds = 0, numberOfHearts = 0, numberOfSpades = 0;

    // Before the flop the flush flag depends only on the pocket suits; for example, two hearts set
    // it.
    if (_mPokerDealer.GetCommunityCards().Count == 0) {
      if (this._currentHand[0].CardSuit == this._currentHand[1].CardSuit) {
        this._possibleFlush = true;
      }
    } else if (_mPokerDealer.GetCommunityCards().Count >= 3) {
      for (int x = 0; x < this._currentHand.Count; x++) {
        if (this._currentHand[x].CardSuit == PlayCard.Suit.SUIT_C) {
          numberOfClubs++;
        } else if (this._currentHand[x].CardSuit == PlayCard.Suit.SUIT_D) {
          numberOfDiamonds++;
        } else if (this._currentHand[x].CardSuit == PlayCard.Suit.SUIT_H) {
          numberOfHearts++;
        } else if (this._currentHand[x].CardSuit == PlayCard.Suit.SUIT_S) {
          numberOfSpades++;
        }
      }
    }

    // Three or more of one suit set the flag; for example, two spade pocket cards plus one spade
    // on the flop. Before the flop every count stays 0, so this check adds nothing then.
    if (numberOfClubs > 2 || numberOfDiamonds > 2 || numberOfHearts > 2 || numberOfSpades > 2) {
      this._possibleFlush = true;
    }

    numberOfClubs = 0;
    numberOfDiamonds = 0;
    numberOfHearts = 0;
    numberOfSpades = 0;

    // Emptying the scratch lists leaves no card references behind between turns.
    this._currentHand.Clear();
    this._currentNonKickers.Clear();
    this._currentKickers.Clear();
  }

  /// <summary>
  /// Draws this decision's shared random values and then picks a route. An all-in seat only checks,
  /// and an opener after the first betting round makes an opening bet. A seat that may check
  /// sometimes does, and otherwise the choice depends on how many players are active.
  /// </summary>
  private PokerPlayer.PokerPlayDecision EvaluatorCurrentHand () {
    this._binaryRandomNumber = Random.Range(0, 2);
    this._triRandomNumber = Random.Range(0, 3);
    this._quadRandomNumber = Random.Range(0, 4);
    this.RecalcBluffFactor();

    // An all-in seat has no chips left to commit, so its only answer is the all-in check.
    if (_mPokerPlayer.AllIn == true) {
      return PokerPlayer.PokerPlayDecision.PokerPlayAllInCheck;
    }

    // The first player to act in a later betting round opens the betting through
    // EvaluatorInitialBet.
    if (_mPokerDealer.PlayerTurnNumber == 1 && _mPokerDealer.BettingRoundNumber > 1) {
      this.shouldFold = false;
      EvaluatorVSCalcFifthPass();
      if (this.shouldFold == true && !_mPokerPlayer.CanCheck) {
        return PokerPlayer.PokerPlayDecision.PokerPlayFold;
      }

      // Counted as a starter raise even when EvaluatorRaise later returns a call.
      _starterRaiseCount++;
      return EvaluatorInitialBet();
    }

    // checkChance is 0 to 3, so the free check below fires 25% of the time when checking is
    // allowed.
    int checkChance = Random.Range(0, 4);

    // When checking is allowed, the richest seat (ties included) checks on binary draw 1, i.e.
    // half the time.
    if (_mPokerPlayer.CanCheck == true && this._binaryRandomNumber == 1 && MyScoreIsHigherThanEveryone() == true) {
      return PokerPlayer.PokerPlayDecision.PokerPlayCheck;
    }

    if (_mPokerPlayer.CanCheck == true && checkChance == 3) {
      return PokerPlayer.PokerPlayDecision.PokerPlayCheck;
    }

    // A seat still allowed to check after the first betting round bets instead, exactly as the
    // first-to-act case does.
    if (_mPokerPlayer.CanCheck == true && _mPokerDealer.BettingRoundNumber > 1) {
      this.shouldFold = false;
      EvaluatorVSCalcFifthPass();
      if (this.shouldFold == true && !_mPokerPlayer.CanCheck) {
        return PokerPlayer.PokerPlayDecision.PokerPlayFold;
      }

      _starterRaiseCount++;
      return EvaluatorInitialBet();
    }

    // A single active player always calls, and two or more run the full evaluation. With zero
    // active players, neither branch matches and the method folds.
    if (_mPokerDealer.NumberOfActivePlayers() == 1) {
      return PokerPlayer.PokerPlayDecision.PokerPlayCall;
    } else if (_mPokerDealer.NumberOfActivePlayers() > 1) {
      return EvaluatorVS2OrMore();
    }

    return PokerPlayer.PokerPlayDecision.PokerPlayFold;
  }

  /// <summary>
  /// Chooses an opening raise from the hand rank. A bluff always asks for 10 (MIN_RAISE_AMOUNT × 2)
  /// and adds to _bluffCount. Otherwise three of a kind and above use _quadRandomNumber to choose
  /// among 5, 10 and 15. Example: THREE_OF_A_KIND with draw 2 asks for 15, and with draw 3 it falls
  /// through to 5. EvaluatorRaise can still turn any request into a call.
  /// </summary>
  private PokerPlayer.PokerPlayDecision EvaluatorInitialBet () {
    // HIGH_CARD and ONE_PAIR ask for 5 unless bluffing.
    if (this._currentShadowPokerRank == PokerController.PokerRank.HIGH_CARD) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.ONE_PAIR) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.TWO_PAIR) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._binaryRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.THREE_OF_A_KIND) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.STRAIGHT) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FLUSH) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FULL_HOUSE) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FOUR_OF_A_KIND) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.STRAIGHT_FLUSH) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.ROYAL_FLUSH) {
      if (this._bluffing) {
        this._bluffCount++;
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 0) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else if (this._quadRandomNumber == 1) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      } else if (this._quadRandomNumber == 2) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 3, 1);
      }

      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    }

    // Reached only if the rank matches none of the ten listed values.
    return PokerPlayer.PokerPlayDecision.PokerPlayFold;
  }

  /// <summary>
  /// Turns a requested raise into a decision and writes the amount to CurrentRaiseAmount. A request
  /// at least as large as the dealer's last bet is a raise; a smaller one becomes a call, with two
  /// exceptions. A last bet within 0.5 of 20 is raised to exactly 20 one time in three, and one
  /// within 0.5 of 25 is raised to 25 one time in four. Example: a request of 10 against a last bet
  /// of 20 gives a raise of 20 or a call. Every caller passes a factor of 1.
  /// </summary>
  private PokerPlayer.PokerPlayDecision EvaluatorRaise (float raiseamount, float factor) {
    // Cleared first so the += below sets the amount instead of adding to a previous turn's value.
    _mPokerPlayer.CurrentRaiseAmount = 0;

    _mPokerPlayer.CurrentRaiseAmount += (raiseamount * factor);

    if (_mPokerPlayer.CurrentRaiseAmount < _mPokerDealer.LastBetAmount) {
      if (_mPokerDealer.LastBetAmount > (CRITICAL_ALLIN - 0.5f) && _mPokerDealer.LastBetAmount < (CRITICAL_ALLIN + 0.5f)) {
        if (this._triRandomNumber == 0) {
          _mPokerPlayer.CurrentRaiseAmount = CRITICAL_ALLIN;
          return PokerPlayer.PokerPlayDecision.PokerPlayRaise;
        } else {
          return PokerPlayer.PokerPlayDecision.PokerPlayCall;
        }
      } else if (_mPokerDealer.LastBetAmount > (CRITICAL_ALLIN + 4.5f) && _mPokerDealer.LastBetAmount < (CRITICAL_ALLIN + 5.5f)) {
        if (this._quadRandomNumber == 0) {
          _mPokerPlayer.CurrentRaiseAmount = (CRITICAL_ALLIN + 5);
          return PokerPlayer.PokerPlayDecision.PokerPlayRaise;
        } else {
          return PokerPlayer.PokerPlayDecision.PokerPlayCall;
        }
      }

      // When a call is returned, CurrentRaiseAmount still holds the smaller request.
      return PokerPlayer.PokerPlayDecision.PokerPlayCall;
    } else {
      return PokerPlayer.PokerPlayDecision.PokerPlayRaise;
    }
  }

  /// <summary>
  /// Collapses the ten ranks into tiers: 0 for high card; 1 for one or two pairs; 2 for trips or a
  /// straight; 3 for a flush; 4 for a full house or quads; 5 for a straight or royal flush. Any
  /// other value also returns 0. All evaluators compare these tiers, so changing the mapping
  /// changes every pass.
  /// </summary>
  private uint CurrentHandStrength () {
    if (this._currentShadowPokerRank == PokerController.PokerRank.HIGH_CARD) {
      return 0;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.ONE_PAIR) {
      return 1;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.TWO_PAIR) {
      return 1;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.THREE_OF_A_KIND) {
      return 2;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.STRAIGHT) {
      return 2;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FLUSH) {
      return 3;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FULL_HOUSE) {
      return 4;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.FOUR_OF_A_KIND) {
      return 4;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.STRAIGHT_FLUSH) {
      return 5;
    } else if (this._currentShadowPokerRank == PokerController.PokerRank.ROYAL_FLUSH) {
      return 5;
    }

    return 0;
  }

  /// <summary>
  /// Decision for a seat facing two or more active players. Opponents' raises, calls and folds in
  /// this and the previous betting round are counted first, then EvaluatorVSCalc sets the flags and
  /// the fourth, fifth and sixth passes may overwrite them. Stack checks against the last bet
  /// follow, and the flags then become a decision in the priority order all-in, fold, raise, call.
  /// </summary>
  private PokerPlayer.PokerPlayDecision EvaluatorVS2OrMore () {
    numRaises = 0;
    numRaisesLastRound = 0;
    numCalls = 0;
    numCallsLastRound = 0;
    numFolds = 0;
    numFoldsLastRound = 0;
    this.shouldAll = false;
    this.shouldFold = false;
    this.shouldRaise = false;
    this.shouldRaiseAmount = 5;
    this.shouldCall = true;

    // Only other players' entries are counted, and each of these scans can also add to
    // _raiseSurge.
    numRaises = NumberOfPlayerActionFeature(this._mPokerDealer.BettingRoundNumber, PokerPlayer.PokerPlayDecision.PokerPlayRaise);
    numCalls = NumberOfPlayerActionFeature(this._mPokerDealer.BettingRoundNumber, PokerPlayer.PokerPlayDecision.PokerPlayCall);
    numFolds = NumberOfPlayerActionFeature(this._mPokerDealer.BettingRoundNumber, PokerPlayer.PokerPlayDecision.PokerPlayFold);

    // The first betting round has no previous round, so its counts stay 0.
    if (_mPokerDealer.BettingRoundNumber > 1) {
      numRaisesLastRound = NumberOfPlayerActionFeature((this._mPokerDealer.BettingRoundNumber - 1), PokerPlayer.PokerPlayDecision.PokerPlayRaise);
      numCallsLastRound = NumberOfPlayerActionFeature((this._mPokerDealer.BettingRoundNumber - 1), PokerPlayer.PokerPlayDecision.PokerPlayCall);
      numFoldsLastRound = NumberOfPlayerActionFeature((this._mPokerDealer.BettingRoundNumber - 1), PokerPlayer.PokerPlayDecision.PokerPlayFold);
    } else {
      numRaisesLastRound = 0;
      numCallsLastRound = 0;
      numFoldsLastRound = 0;
    }

    EvaluatorVSCalc();

    // A raise chosen by the base table counts toward the starter-raise cap, which
    // EvaluatorVSCalcFifthPass checks right after.
    if (this.shouldRaise) {
      this._starterRaiseCount++;
    }

    // Order matters: the sixth pass runs last, so its stack-based choices override the raise and
    // call choices of the earlier passes.
    EvaluatorVSCalcFourthPass();
    EvaluatorVSCalcFifthPass();
    EvaluatorVSCalcSixthPass();

    // Facing a last bet above 90 with fewer chips than that bet, the seat goes all-in or folds at
    // even odds. The next check also applies in that case and may set the other flag too; if so,
    // shouldAll wins below.
    if ((_mPokerDealer.LastBetAmount > CRITICAL_SCORE * 18) && _mPokerPlayer.Score < _mPokerDealer.LastBetAmount) {
      if (this._binaryRandomNumber == 0) {
        this.shouldAll = true;
      } else {
        this.shouldFold = true;
      }
    }

    // Short of the last bet: all-in on tri draws 0 and 2 and fold on 1, so the seat goes all-in
    // two times in three.
    if (_mPokerPlayer.Score < _mPokerDealer.LastBetAmount) {
      if (this._triRandomNumber == 0) {
        this.shouldAll = true;
      } else if (this._triRandomNumber == 1) {
        this.shouldFold = true;
      } else {
        this.shouldAll = true;
      }
    }

    // When checking is allowed, neither all-in nor fold is returned; the seat asks EvaluatorRaise
    // for 5 or 10 instead.
    if (this.shouldAll) {
      if (_mPokerPlayer.CanCheck) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT, 1);
      } else {
        return PokerPlayer.PokerPlayDecision.PokerPlayAllIn;
      }
    } else if (this.shouldFold) {
      if (_mPokerPlayer.CanCheck) {
        return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
      } else {
        return PokerPlayer.PokerPlayDecision.PokerPlayFold;
      }
    }

    // Tri draw 1 doubles the raise; draws 0 and 2 keep it as it is.
    if (this._triRandomNumber == 0) {
      this._raiseMultiplier = 1;
    } else if (this._triRandomNumber == 1) {
      this._raiseMultiplier = 2;
    } else if (this._triRandomNumber == 2) {
      this._raiseMultiplier = 1;
    }

    if (this.shouldRaise) {
      // The richest seat with more than 100 chips raises 20 or 40, whatever shouldRaiseAmount
      // says. Otherwise a raise larger than the stack becomes a call, or a fold on quad draw 3.
      // Example: an amount of 15 with multiplier 2 is 30, which exceeds a score of 25.
      if (MyScoreIsHigherThanEveryone() && _mPokerPlayer.Score > CRITICAL_SCORE * 20) {
        return EvaluatorRaise(this._raiseMultiplier * CRITICAL_SCORE * 4, 1);
      } else if ((this._raiseMultiplier * this.shouldRaiseAmount * 1) > _mPokerPlayer.Score) {
        if (this._quadRandomNumber == 3) {
          return PokerPlayer.PokerPlayDecision.PokerPlayFold;
        } else {
          return PokerPlayer.PokerPlayDecision.PokerPlayCall;
        }
      }

      // Example: shouldRaiseAmount 10 with multiplier 2 asks EvaluatorRaise for 20.
      return EvaluatorRaise(this._raiseMultiplier * this.shouldRaiseAmount, 1);
    } else if (this.shouldCall) {
      return PokerPlayer.PokerPlayDecision.PokerPlayCall;
    }

    // With no flag set, the seat asks for 10 if it may check and folds otherwise.
    if (_mPokerPlayer.CanCheck) {
      return EvaluatorRaise(MIN_RAISE_AMOUNT * 2, 1);
    }

    return PokerPlayer.PokerPlayDecision.PokerPlayFold;
  }

  /// <summary>
  /// Base flag table keyed by player count, betting round and turn number. Heads-up it follows hand
  /// strength only. With three or more players, the first round looks at raises so far and the draw
  /// flags, and rounds 2 to 4 use one table each.
  /// </summary>
  private void EvaluatorVSCalc () {
    // shouldCall starts false here, unlike the reset in EvaluatorVS2OrMore. Every branch below
    // sets a flag, because hand strength is always one of the six tiers.
    this.shouldAll = false;
    this.shouldFold = false;
    this.shouldRaise = false;
    this.shouldRaiseAmount = 5;
    this.shouldCall = false;

    // Heads-up, the first player of the first round raises 5. In every other listed round and turn
    // slot, tiers 0 to 2 call and tiers 3, 4 and 5 raise 5, 10 and 15. Turns above 2 and rounds
    // above 4 call.
    if (_mPokerDealer.NumberOfActivePlayers() == 2) {
      if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber == 1) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber == 2) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber == 1) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber == 2) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber == 1) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber == 2) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber == 1) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber == 2) {
        if (CurrentHandStrength() == 0) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 1) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 2) {
          this.shouldCall = true;
        } else if (CurrentHandStrength() == 3) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 5;
        } else if (CurrentHandStrength() == 4) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 10;
        } else if (CurrentHandStrength() == 5) {
          this.shouldRaise = true;
          this.shouldRaiseAmount = 15;
        }
      } else {
        this.shouldCall = true;
      }
    } else {
      // With three or more players, the opener of the first round raises 5.
      if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber == 1) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber == 2) {
        if (this.numRaises > 0) {
          if (this._possibleFlush || this._possiblePocketsMatch) {
            if (this._quadRandomNumber == 3) {
              this.shouldRaise = true;
              this.shouldRaiseAmount = 5;
            } else {
              this.shouldCall = true;
            }
          } else {
            this.shouldCall = true;
          }
        } else {
          this.shouldCall = true;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber == 3) {
        if (this.numRaises > 0) {
          if (this._possibleFlush || this._possiblePocketsMatch) {
            if (this._quadRandomNumber == 3) {
              this.shouldRaise = true;
              this.shouldRaiseAmount = 5;
            } else {
              this.shouldCall = true;
            }
          } else {
            this.shouldCall = true;
          }
        } else {
          this.shouldCall = true;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 1 && this._mPokerDealer.PlayerTurnNumber > 3) {
        if (this.numRaises > 0) {
          if (this._possibleFlush || this._possiblePocketsMatch) {
            if (this._quadRandomNumber == 3) {
              this.shouldRaise = true;
              this.shouldRaiseAmount = 5;
            } else {
              this.shouldCall = true;
            }
          } else {
            this.shouldCall = true;
          }
        } else {
          this.shouldCall = true;
        }
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber == 1) {
        EvaluatorVSCalcRound2();
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber == 2) {
        EvaluatorVSCalcRound2();
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber == 3) {
        EvaluatorVSCalcRound2();
      } else if (this._mPokerDealer.BettingRoundNumber == 2 && this._mPokerDealer.PlayerTurnNumber > 3) {
        EvaluatorVSCalcRound2();
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber == 1) {
        EvaluatorVSCalcRound3();
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber == 2) {
        EvaluatorVSCalcRound3();
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber == 3) {
        EvaluatorVSCalcRound3();
      } else if (this._mPokerDealer.BettingRoundNumber == 3 && this._mPokerDealer.PlayerTurnNumber > 3) {
        EvaluatorVSCalcRound3();
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber == 1) {
        EvaluatorVSCalcRound4();
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber == 2) {
        EvaluatorVSCalcRound4();
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber == 3) {
        EvaluatorVSCalcRound4();
      } else if (this._mPokerDealer.BettingRoundNumber == 4 && this._mPokerDealer.PlayerTurnNumber > 3) {
        EvaluatorVSCalcRound4();
      } else {
        this.shouldCall = true;
      }
    }
  }

  /// <summary>
  /// Round-2 table. Tiers 0 to 2 call after more than two opponent raises last round, and otherwise
  /// may raise on quad draw 3 when this round already had more than two raises. After that, tier 0
  /// calls after more than two calls last round, or raises 5 on quad draw 0 if this round had more
  /// than two calls. Tiers 1 and 2 raise 10 on tri draw 0. Tiers 3, 4 and 5 raise 10, 15 and 15
  /// half the time.
  /// </summary>
  private void EvaluatorVSCalcRound2 () {
    if (CurrentHandStrength() == 0) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this.numCallsLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numCalls > 2 && this._quadRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 1) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else if (this._triRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 2) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this._triRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 3) {
      if (this._binaryRandomNumber == 1) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 4) {
      if (this._binaryRandomNumber == 1) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 5) {
      if (this._binaryRandomNumber == 1) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else {
        this.shouldCall = true;
      }
    }
  }

  /// <summary>
  /// Same as the round-2 table, except that tiers 3 to 5 raise when _triRandomNumber is above 0,
  /// two times in three, instead of half the time.
  /// </summary>
  private void EvaluatorVSCalcRound3 () {
    if (CurrentHandStrength() == 0) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this.numCallsLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numCalls > 2 && this._quadRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 1) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 5;
      } else if (this._triRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 2) {
      if (this.numRaisesLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numRaises > 2 && this._quadRandomNumber == 3) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this._triRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 3) {
      if (this._triRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 4) {
      if (this._triRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 5) {
      if (this._triRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else {
        this.shouldCall = true;
      }
    }
  }

  /// <summary>
  /// Round-4 table keyed on opponent folds, where more than two folds in this or the last round
  /// counts as many. Tier 0 always calls. Tiers 1 and 2 call when folds are many, and otherwise
  /// raise 10 one time in three and one time in two. Tiers 3 to 5 raise 10, 15 and 20 when folds
  /// are many, and otherwise three times in four.
  /// </summary>
  private void EvaluatorVSCalcRound4 () {
    if (CurrentHandStrength() == 0) {
      if (this.numFoldsLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numFolds > 2) {
        this.shouldCall = true;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 1) {
      if (this.numFoldsLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numFolds > 2) {
        this.shouldCall = true;
      } else if (this._triRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 2) {
      if (this.numFoldsLastRound > 2) {
        this.shouldCall = true;
      } else if (this.numFolds > 2) {
        this.shouldCall = true;
      } else if (this._binaryRandomNumber == 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 3) {
      if (this.numFoldsLastRound > 2) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this.numFolds > 2) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else if (this._quadRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 10;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 4) {
      if (this.numFoldsLastRound > 2) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else if (this.numFolds > 2) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else if (this._quadRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = 15;
      } else {
        this.shouldCall = true;
      }
    } else if (CurrentHandStrength() == 5) {
      if (this.numFoldsLastRound > 2) {
        this.shouldRaise = true;
        // The top tier raises CRITICAL_ALLIN, which is 20.
        this.shouldRaiseAmount = CRITICAL_ALLIN;
      } else if (this.numFolds > 2) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = CRITICAL_ALLIN;
      } else if (this._quadRandomNumber > 0) {
        this.shouldRaise = true;
        this.shouldRaiseAmount = CRITICAL_ALLIN;
      } else {
        this.shouldCall = true;
      }
    }
  }

  /// <summary>
  /// Looks at the last three history entries, whoever made them. If all three are calls by other
  /// players and the hand is tier 1 or better, the flags become a raise of 5 × (quad draw + 1),
  /// i.e. 5 to 20, and a starter raise is counted. With fewer than three entries the test cannot
  /// pass.
  /// </summary>
  private void EvaluatorVSCalcSecondPass () {
    uint numFeaturesCollected = 0, spottedCalls = 0, maximumFeaturesCollected = 3;

    for (int x = this._mPokerDealer.HistoryPlayDecision.Count - 1; x > -1; x--) {
      if (this._mPokerDealer.HistoryPlayDecision[x] == PokerPlayer.PokerPlayDecision.PokerPlayCall && this._mPokerDealer.HistoryPlayerName[x] != _mPokerPlayer.Name) {
        spottedCalls++;
      }

      numFeaturesCollected++;

      if (numFeaturesCollected >= maximumFeaturesCollected) {
        break;
      }
    }

    if (spottedCalls >= maximumFeaturesCollected) {
      if (CurrentHandStrength() >= 1) {
        _starterRaiseCount++;

        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = true;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;

        if (this._quadRandomNumber == 0) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
        } else if (this._quadRandomNumber == 1) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 2;
        } else if (this._quadRandomNumber == 2) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 3;
        } else if (this._quadRandomNumber == 3) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 4;
        }
      }
    }
  }

  /// <summary>
  /// Mirror of the second pass for raises. Three straight opponent raises, a tier-0 hand, betting
  /// round 3 or later and binary draw 1 together turn the flags into a fold.
  /// </summary>
  private void EvaluatorVSCalcThirdPass () {
    uint numFeaturesCollected = 0, spottedRaises = 0, maximumFeaturesCollected = 3;

    for (int x = this._mPokerDealer.HistoryPlayDecision.Count - 1; x > -1; x--) {
      if (this._mPokerDealer.HistoryPlayDecision[x] == PokerPlayer.PokerPlayDecision.PokerPlayRaise && this._mPokerDealer.HistoryPlayerName[x] != _mPokerPlayer.Name) {
        spottedRaises++;
      }

      numFeaturesCollected++;

      if (numFeaturesCollected >= maximumFeaturesCollected) {
        break;
      }
    }

    if (spottedRaises >= maximumFeaturesCollected) {
      if ((CurrentHandStrength() < 1) && (this._mPokerDealer.BettingRoundNumber >= 3) && (this._binaryRandomNumber == 1)) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      }
    }
  }

  /// <summary>
  /// Adjusts the flags for draws and bluffs. After round 2, a flush draw or pocket pair below tier
  /// 4 turns a planned fold into a call half the time. In rounds 1 and 2, the same draw flags force
  /// a raise of 5 to 20. Without the draw flags, one time in six in those rounds a planned fold or
  /// call becomes the same kind of raise.
  /// </summary>
  private void EvaluatorVSCalcFourthPass () {
    if ((this._mPokerDealer.BettingRoundNumber > 2) && (CurrentHandStrength() < 4)) {
      if (this._possibleFlush || this._possiblePocketsMatch) {
        if (this.shouldFold) {
          if (this._binaryRandomNumber == 1) {
            this.shouldAll = false;
            this.shouldFold = false;
            this.shouldCall = true;
            this.shouldRaise = false;
            this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
          }
        }
        // This return applies whenever the draw flags are set, so the fold-to-call change is the
        // only one made in that case.
        return;
      }
    }

    if (this._mPokerDealer.BettingRoundNumber < 3) {
      if (this._possibleFlush || this._possiblePocketsMatch) {
        this._starterRaiseCount++;

        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = true;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;

        if (this._quadRandomNumber == 0) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
        } else if (this._quadRandomNumber == 1) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 2;
        } else if (this._quadRandomNumber == 2) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 3;
        } else if (this._quadRandomNumber == 3) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 4;
        }

        return;
      }
    }

    // Drawn fresh here rather than taken from the shared fields, so this bluff is independent of
    // the other draws; a range of 0 to 5 gives one in six.
    int bluffChance = Random.Range(0, 6);

    // _bluffCount rises even when the plan was already a raise and nothing else changes.
    if ((this._mPokerDealer.BettingRoundNumber < 3) && (bluffChance == 0)) {
      this._bluffCount++;

      if (this.shouldFold) {
        this._starterRaiseCount++;

        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = true;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;

        if (_quadRandomNumber == 0) {
          shouldRaiseAmount = MIN_RAISE_AMOUNT;
        } else if (_quadRandomNumber == 1) {
          shouldRaiseAmount = MIN_RAISE_AMOUNT * 2;
        } else if (_quadRandomNumber == 2) {
          shouldRaiseAmount = MIN_RAISE_AMOUNT * 3;
        } else if (_quadRandomNumber == 3) {
          shouldRaiseAmount = MIN_RAISE_AMOUNT * 4;
        }

        return;
      } else if (this.shouldCall) {
        this._starterRaiseCount++;

        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = true;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;

        if (this._quadRandomNumber == 0) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
        } else if (this._quadRandomNumber == 1) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 2;
        } else if (this._quadRandomNumber == 2) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 3;
        } else if (this._quadRandomNumber == 3) {
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT * 4;
        }

        return;
      }
    }
  }

  /// <summary>
  /// Caps the raises this seat starts in a betting round: 2 in the first round and 3 in later ones.
  /// Once _starterRaiseCount reaches the cap, each of the four possible quad draws forces the same
  /// plain call, so the cap always takes effect.
  /// </summary>
  private void EvaluatorVSCalcFifthPass () {
    if (_mPokerDealer.BettingRoundNumber == 1) {
      this._starterRaiseCountLimit = 2;
    } else {
      this._starterRaiseCountLimit = 3;
    }

    if (this._starterRaiseCount >= this._starterRaiseCountLimit) {
      if (this._quadRandomNumber == 0) {
        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = true;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 1) {
        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = true;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 2) {
        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = true;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 3) {
        this.shouldAll = false;
        this.shouldFold = false;
        this.shouldCall = true;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      }
    }
  }

  /// <summary>
  /// Final override by stack size. At 5 chips or fewer the seat goes all-in or folds at even odds,
  /// and below RoundActAmount it goes all-in. Below 20 and below 40, a tier-2 or better hand goes
  /// all-in, while weaker hands fold half or two thirds of the time. Each of those branches clears
  /// shouldRaise, so a stack under 40 never reaches the shouldRaise branch of EvaluatorVS2OrMore.
  /// </summary>
  private void EvaluatorVSCalcSixthPass () {
    if (_mPokerPlayer.Score <= CRITICAL_SCORE) {
      if (this._quadRandomNumber == 0) {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 1) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 2) {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._quadRandomNumber == 3) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      }
    } else if (_mPokerPlayer.Score < _mPokerPlayer.RoundActAmount) {
      this.shouldAll = true;
      this.shouldFold = false;
      this.shouldCall = false;
      this.shouldRaise = false;
      this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
    } else if (_mPokerPlayer.Score < CRITICAL_ALLIN) {
      if (CurrentHandStrength() >= 2) {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._binaryRandomNumber == 0) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      }
    } else if (_mPokerPlayer.Score < CRITICAL_ALLINHIGH) {
      if (CurrentHandStrength() >= 2) {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._triRandomNumber == 0) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else if (this._triRandomNumber == 1) {
        this.shouldAll = false;
        this.shouldFold = true;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      } else {
        this.shouldAll = true;
        this.shouldFold = false;
        this.shouldCall = false;
        this.shouldRaise = false;
        this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
      }
    } else {
      // Stacks of 40 or more: in round 3 or later with a hand below tier 3, the seat folds when y
      // is 1 and x is 0 or 1, one time in three overall. Otherwise the earlier flags stand.
      int x = Random.Range(0, 3), y = Random.Range(0, 2);

      if ((this._mPokerDealer.BettingRoundNumber >= 3) && (CurrentHandStrength() < 3) && (y == 1)) {
        if (x == 0) {
          this.shouldAll = false;
          this.shouldFold = true;
          this.shouldCall = false;
          this.shouldRaise = false;
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
        } else if (x == 1) {
          this.shouldAll = false;
          this.shouldFold = true;
          this.shouldCall = false;
          this.shouldRaise = false;
          this.shouldRaiseAmount = MIN_RAISE_AMOUNT;
        }
      }
    }
  }

  /// <summary>
  /// Counts other players' history entries that match both the round and the decision, scanning the
  /// whole history. The history lists are indexed in parallel, so they must all have the same
  /// length. Every match with a raise amount above 20 also increments _raiseSurge, a side effect of
  /// each call.
  /// </summary>
  private uint NumberOfPlayerActionFeature (
    uint requestedRoundQuery,
    PokerPlayer.PokerPlayDecision requestedDecisionQuery
    ) {
    uint numFeaturesCollected = 0;

    for (int x = this._mPokerDealer.HistoryPlayDecision.Count - 1; x > -1; x--) {
      if (
        this._mPokerDealer.HistoryPlayDecision[x] == requestedDecisionQuery &&
        this._mPokerDealer.HistoryPlayRoundNumber[x] == requestedRoundQuery &&
        this._mPokerDealer.HistoryPlayerName[x] != _mPokerPlayer.Name
      ) {
        numFeaturesCollected++;

        if (this._mPokerDealer.HistoryPlayRaiseAmount[x] > CRITICAL_ALLIN) {
          this._raiseSurge++;
        }
      }
    }

    return numFeaturesCollected;
  }

  /// <summary>
  /// Returns true unless some joined player has a strictly higher score, so a tie counts as highest
  /// and an empty list returns true.
  /// </summary>
  private bool MyScoreIsHigherThanEveryone () {
    for (int x = 0; x < _mPokerDealer.GetJoinedPlayers().Count; x++) {
      if (_mPokerPlayer.Score < _mPokerDealer.GetJoinedPlayers()[x].GetComponent<PokerPlayer>().Score) {
        return false;
      }
    }

    return true;
  }
}
