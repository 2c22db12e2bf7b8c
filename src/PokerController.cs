/*
 * Runs a one-time table setup as a small state machine that FixedUpdate steps once per physics
 * tick. It seats a dealer and four players at marker objects found by scene path, and spawns a
 * 52-card deck stacked at a deck marker. It hands the players and then the cards to the dealer's
 * PokerDealerController, switches that controller into its new-game state, and then stays idle.
 * The current state lives in a static field, so every PokerController instance shares it, and
 * other classes can read or change it through the static property without an instance. Each step's
 * order matters: the dealer object is created in the table step, and the card and new-game steps
 * rely on it already existing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokerController : MonoBehaviour
{
    /// <summary>
    /// Set to 4, matching the four player objects DoPokerPrepareTable adds to _players; the seating
    /// code here uses hard-coded seat paths rather than reading this constant.
    /// </summary>
    public const uint TOTAL_NUMBER_OF_PLAYERS = 4;

    /// <summary>
    /// Listed in the order the setup walks them. Each Do handler moves the machine to the next
    /// member, and PokerIdle is the last step, which nothing in this class leaves. PokerInit is 0,
    /// which is also the static field's default value before Awake runs.
    /// </summary>
    public enum PokerControllerState : int
    {
        PokerInit = 0,
        PokerPrepareTable,
        PokerPrepareCards,
        PokerPrepareChips,
        PokerDealerNewGame,
        PokerIdle
    }
    /// <summary>
    /// Ordered from weakest to strongest hand, HIGH_CARD = 0 through ROYAL_FLUSH = 9, so comparing
    /// the integer values orders hands by ordinary poker strength.
    /// </summary>
    public enum PokerRank : int
    {
        HIGH_CARD = 0,
        ONE_PAIR,
        TWO_PAIR,
        THREE_OF_A_KIND,
        STRAIGHT,
        FLUSH,
        FULL_HOUSE,
        FOUR_OF_A_KIND,
        STRAIGHT_FLUSH,
        ROYAL_FLUSH
    }

    /// <summary>
    /// Inspector-assigned prefabs. PokerDealer is cloned once, at Seat1. PokerNPC is cloned for
    /// Seats 2, 3 and 5, and this PokerPlayer field for Seat 4. PokerNameTag is cloned once for
    /// each player seat; the dealer gets none.
    /// </summary>
    public GameObject PokerDealer = null;
    public GameObject PokerPlayer = null;
    public GameObject PokerNPC = null;
    public GameObject PokerNameTag = null;

    /* HEARTS, CLUBS, DIAMONDS and SPADES cards */
    public GameObject PokerCard_C_2 = null;
    /// <summary>
    /// Card prefabs, one field per suit and rank. DoPokerPrepareCards clones each of the 52 suit
    /// fields exactly once. Unity's Instantiate throws if a field is left unassigned, which stops
    /// the card step partway through.
    /// </summary>
    public GameObject PokerCard_C_3 = null;
    public GameObject PokerCard_C_4 = null;
    public GameObject PokerCard_C_5 = null;
    public GameObject PokerCard_C_6 = null;
    public GameObject PokerCard_C_7 = null;
    public GameObject PokerCard_C_8 = null;
    public GameObject PokerCard_C_9 = null;
    public GameObject PokerCard_C_10 = null;
    public GameObject PokerCard_C_A = null;
    public GameObject PokerCard_C_J = null;
    public GameObject PokerCard_C_Q = null;
    public GameObject PokerCard_C_K = null;

    public GameObject PokerCard_D_2 = null;
    public GameObject PokerCard_D_3 = null;
    public GameObject PokerCard_D_4 = null;
    public GameObject PokerCard_D_5 = null;
    public GameObject PokerCard_D_6 = null;
    public GameObject PokerCard_D_7 = null;
    public GameObject PokerCard_D_8 = null;
    public GameObject PokerCard_D_9 = null;
    public GameObject PokerCard_D_10 = null;
    public GameObject PokerCard_D_A = null;
    public GameObject PokerCard_D_J = null;
    public GameObject PokerCard_D_Q = null;
    public GameObject PokerCard_D_K = null;

    public GameObject PokerCard_H_2 = null;
    public GameObject PokerCard_H_3 = null;
    public GameObject PokerCard_H_4 = null;
    public GameObject PokerCard_H_5 = null;
    public GameObject PokerCard_H_6 = null;
    public GameObject PokerCard_H_7 = null;
    public GameObject PokerCard_H_8 = null;
    public GameObject PokerCard_H_9 = null;
    public GameObject PokerCard_H_10 = null;
    public GameObject PokerCard_H_A = null;
    public GameObject PokerCard_H_J = null;
    public GameObject PokerCard_H_Q = null;
    public GameObject PokerCard_H_K = null;

    public GameObject PokerCard_S_2 = null;
    public GameObject PokerCard_S_3 = null;
    public GameObject PokerCard_S_4 = null;
    public GameObject PokerCard_S_5 = null;
    public GameObject PokerCard_S_6 = null;
    public GameObject PokerCard_S_7 = null;
    public GameObject PokerCard_S_8 = null;
    public GameObject PokerCard_S_9 = null;
    public GameObject PokerCard_S_10 = null;
    public GameObject PokerCard_S_A = null;
    public GameObject PokerCard_S_J = null;
    public GameObject PokerCard_S_Q = null;
    public GameObject PokerCard_S_K = null;
    public GameObject PokerCard_JOKER = null;

    public GameObject PokerChip_1 = null;
    public GameObject PokerChip_5 = null;
    public GameObject PokerChip_10 = null;
    public GameObject PokerChip_25 = null;
    public GameObject PokerChip_50 = null;
    public GameObject PokerChip_100 = null;

    // Member variables
    static private PokerControllerState _currentPokerControllerState;

    // Game objects
    private GameObject _dealer = null;
    /// <summary>
    /// Filled by DoPokerPrepareCards in the order clubs, diamonds, hearts, spades, each suit
    /// running ace, 2 to 10, J, Q, K. So index 0 is the ace of clubs and index 51 is the king of
    /// spades. Each PlayCard keeps a link to its own scene clone.
    /// </summary>
    private List<PlayCard> _cards = new List<PlayCard>();
    /// <summary>
    /// Holds the four seated player clones in seat order Seat2, Seat3, Seat4, Seat5. Index 2 is the
    /// one cloned from the PokerPlayer prefab; the rest come from PokerNPC.
    /// </summary>
    private List<GameObject> _players = new List<GameObject>();

    /// <summary>
    /// Resets the shared static state to the first step. Because the field is static, a newly
    /// awakened PokerController restarts the sequence for every instance, not only its own.
    /// </summary>
    void Awake()
    {
        _currentPokerControllerState = PokerControllerState.PokerInit;
    }

    void Start()
    {

    }

    /// <summary>
    /// Each handler does its work and sets the next state, so the setup spreads over ticks. Tick 1
    /// goes Init to PrepareTable, tick 2 PrepareTable to PrepareCards, tick 3 PrepareCards to
    /// PrepareChips, tick 4 PrepareChips to DealerNewGame, and tick 5 DealerNewGame to Idle. If
    /// other code sets the state back to an earlier step, that step runs again. Its objects are
    /// created anew, and _players or _cards are added to, not cleared.
    /// </summary>
    void FixedUpdate()
    {
        switch (_currentPokerControllerState)
        {
            case PokerControllerState.PokerInit:
                {
                    DoPokerInit();
                    break;
                }
            case PokerControllerState.PokerPrepareTable:
                {
                    DoPokerPrepareTable();
                    break;
                }
            case PokerControllerState.PokerPrepareCards:
                {
                    DoPokerPrepareCards();
                    break;
                }
            case PokerControllerState.PokerPrepareChips:
                {
                    DoPokerPrepareChips();
                    break;
                }
            case PokerControllerState.PokerDealerNewGame:
                {
                    DoPokerDealerNewGame();
                    break;
                }
            case PokerControllerState.PokerIdle:
                {
                    DoPokerIdle();
                    break;
                }
            // Reachable only when an integer outside the enum's range is cast and assigned through
            // the static setter.
            default:
                {
                    // Should never get here
                    Debug.LogError("FSM: invalid state @ PokerController(class)");
                    break;
                }
        }
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Static access to the shared state. The setter stores any value as given, which lets other
    /// classes jump the machine to any step.
    /// </summary>
    public static PokerControllerState CurrentPokerControllerState
    {
        get { return _currentPokerControllerState; }
        set { _currentPokerControllerState = value; }
    }

    /// <summary>
    /// Does no setup itself. It only moves to the table step, so seating starts on the following
    /// fixed tick.
    /// </summary>
    void DoPokerInit()
    {
        _currentPokerControllerState = PokerControllerState.PokerPrepareTable;
    }

    /// <summary>
    /// Seat markers are looked up by absolute hierarchy path. GameObject.Find returns null for a
    /// missing or inactive object, and the following go.transform access then throws, ending the
    /// step before the state advances. Clones take the marker's world position and rotation but are
    /// not parented to it.
    /// </summary>
    void DoPokerPrepareTable()
    {
        GameObject go = null;
        GameObject player = null;

        GameObject nameTag_p = null;
        GameObject nameTag_go = null;

        // In this method PokerPlayer in a declaration or in GetComponent<> names the component
        // type, while in the Seat4 Instantiate call the same word resolves to this class's prefab
        // field.
        PokerPlayer seatedPlayer = null;

        // Seat1 is reserved for the dealer. Its clone is kept in _dealer, which the card and
        // player steps read later.
        go = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat1");

        _dealer = Instantiate(PokerDealer, go.transform.position, go.transform.rotation) as GameObject;

        go = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat2");

        player = Instantiate(PokerNPC, go.transform.position, go.transform.rotation) as GameObject;

        // The name tag marker is a child of its seat. The tag clone is placed at the marker but
        // stays at the hierarchy root.
        nameTag_p = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat2/NameTag");

        nameTag_go = Instantiate(PokerNameTag, nameTag_p.transform.position, nameTag_p.transform.rotation) as GameObject;

        // The order of these Add calls fixes each player's index in the list the dealer receives.
        _players.Add(player);

        // The player's own PokerPlayer component is linked to the shared dealer, its seat marker
        // and its own name tag.
        seatedPlayer = player.GetComponent<PokerPlayer>();
        seatedPlayer.CurrentDealer = _dealer;
        // At this point go still refers to this player's seat marker. It is reassigned only by the
        // next Find, so each block must set Seat before looking up the next seat.
        seatedPlayer.Seat = go;
        seatedPlayer.NameTag = nameTag_go;

        go = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat3");

        player = Instantiate(PokerNPC, go.transform.position, go.transform.rotation) as GameObject;

        nameTag_p = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat3/NameTag");

        nameTag_go = Instantiate(PokerNameTag, nameTag_p.transform.position, nameTag_p.transform.rotation) as GameObject;

        _players.Add(player);

        seatedPlayer = player.GetComponent<PokerPlayer>();
        seatedPlayer.CurrentDealer = _dealer;
        seatedPlayer.Seat = go;
        seatedPlayer.NameTag = nameTag_go;
        
        go = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat4");

        // Seat4 is the one seat cloned from the PokerPlayer prefab instead of PokerNPC. That
        // prefab must also carry the PokerPlayer component, because GetComponent returns null
        // otherwise and the CurrentDealer assignment below throws.
        player = Instantiate(PokerPlayer, go.transform.position, go.transform.rotation) as GameObject;

        nameTag_p = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat4/NameTag");

        nameTag_go = Instantiate(PokerNameTag, nameTag_p.transform.position, nameTag_p.transform.rotation) as GameObject;

        _players.Add(player);

        seatedPlayer = player.GetComponent<PokerPlayer>();
        seatedPlayer.CurrentDealer = _dealer;
        seatedPlayer.Seat = go;
        seatedPlayer.NameTag = nameTag_go;
        
        go = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat5");

        player = Instantiate(PokerNPC, go.transform.position, go.transform.rotation) as GameObject;

        nameTag_p = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/Seat5/NameTag");

        nameTag_go = Instantiate(PokerNameTag, nameTag_p.transform.position, nameTag_p.transform.rotation) as GameObject;

        _players.Add(player);

        seatedPlayer = player.GetComponent<PokerPlayer>();
        seatedPlayer.CurrentDealer = _dealer;
        seatedPlayer.Seat = go;
        seatedPlayer.NameTag = nameTag_go;

        // Called only after all four players are in the list. Passing by ref hands over the
        // variable itself, so the dealer works on this same List object and could even replace the
        // field's contents.
        PokerDealerController control = _dealer.GetComponent<PokerDealerController>();
        control.SetPlayers(ref _players);

        _currentPokerControllerState = PokerControllerState.PokerPrepareCards;
    }

    void DoPokerPrepareCards()
    {
        // Each card is shifted 0.01 world units along X from the previous one, so the deck fans
        // out into a visible row.
        float gap = 0.01f;
        // Uniform 0.25 scale applied to every card clone in the loop below.
        float scale = 0.25f;
        Vector3 scale_vector = new Vector3(scale, scale, scale);
        // Running offset. It grows by init_offset on each loop pass, so card i ends up (i + 1) *
        // gap away from the deck marker.
        Vector3 gap_vector = new Vector3(0, 0, 0);
        Vector3 init_offset = new Vector3(gap, 0, 0);
        PlayCard playCard = null;

        GameObject CardDeckStart_0 = null;
        GameObject PlayCardGO = null;
        GameObject LiveCards = null;

        /* starting point for the card deck */
        CardDeckStart_0 = GameObject.Find("/PokerRoom/PokerTableMarkers/TablePlane/CardLocations/CardDeckStart_0");

        // Root object that every card clone is parented under once it has been positioned.
        LiveCards = GameObject.Find("/LiveCards");

        // A PlayCard pairs a suit and rank with its scene object through PlayCardGO. Ace comes
        // first in each suit, so list order is A, 2 to 10, J, Q, K.
        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_A);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_A, CardDeckStart_0.transform.position,
                                                                    CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_2);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_2, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_3);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_3, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_4);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_4, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_5);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_5, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_6);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_6, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_7);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_7, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_8);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_8, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_9);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_9, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_10);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_10, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_J);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_J, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_Q);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_Q, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_C, PlayCard.Rank.RANK_K);

        PlayCardGO = GameObject.Instantiate(PokerCard_C_K, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        // Diamonds follow the 13 clubs, taking indices 13 to 25.
        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_A);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_A, CardDeckStart_0.transform.position,
                                                                    CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_2);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_2, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_3);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_3, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_4);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_4, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_5);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_5, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_6);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_6, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_7);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_7, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_8);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_8, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_9);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_9, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_10);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_10, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_J);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_J, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_Q);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_Q, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_D, PlayCard.Rank.RANK_K);

        PlayCardGO = GameObject.Instantiate(PokerCard_D_K, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        // Hearts take indices 26 to 38.
        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_A);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_A, CardDeckStart_0.transform.position,
                                                                    CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_2);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_2, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_3);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_3, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_4);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_4, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_5);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_5, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_6);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_6, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_7);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_7, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_8);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_8, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_9);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_9, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_10);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_10, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_J);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_J, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_Q);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_Q, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_H, PlayCard.Rank.RANK_K);

        PlayCardGO = GameObject.Instantiate(PokerCard_H_K, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        // Spades take indices 39 to 51.
        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_A);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_A, CardDeckStart_0.transform.position,
                                                                    CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_2);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_2, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_3);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_3, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_4);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_4, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_5);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_5, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_6);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_6, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_7);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_7, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_8);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_8, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_9);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_9, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_10);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_10, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_J);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_J, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_Q);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_Q, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        playCard = new PlayCard(PlayCard.Suit.SUIT_S, PlayCard.Rank.RANK_K);

        PlayCardGO = GameObject.Instantiate(PokerCard_S_K, CardDeckStart_0.transform.position,
                                                        CardDeckStart_0.transform.rotation) as GameObject;
        playCard.PlayCardGO = PlayCardGO;
        _cards.Add(playCard);

        // Walks all 52 cards in list order. The offset is added before it is used, so even the
        // first card moves. For example, i = 0 shifts by 0.01, and i = 51 shifts by 52 * 0.01 =
        // 0.52 along world X.
        for(int i = 0; i < _cards.Count; i++)
        {
            gap_vector += init_offset;

            PlayCardGO = _cards[i].PlayCardGO;
            // Set while the clone is still at the hierarchy root, so 0.25 is its world scale.
            // Assigning transform.parent afterwards keeps the world position, rotation and scale
            // and adjusts the local values relative to LiveCards.
            PlayCardGO.transform.localScale = scale_vector;
            // The offset is added in world space, so the row runs along world X, not along the
            // deck marker's own right axis.
            PlayCardGO.transform.position += gap_vector;
            PlayCardGO.transform.parent = LiveCards.transform;
        }

        // Depends on _dealer having been created by the table step; if this step runs first,
        // _dealer is null and this call throws.
        PokerDealerController control = _dealer.GetComponent<PokerDealerController>();
        // As with the players, the list goes over by ref, so the dealer uses this same _cards list
        // object, filled with all 52 cards, in the suit order above.
        control.SetCards(ref _cards);

        _currentPokerControllerState = PokerControllerState.PokerPrepareChips;
    }

    /// <summary>
    /// Creates no chip objects; it only moves the machine on to the new-game step.
    /// </summary>
    void DoPokerPrepareChips()
    {
        _currentPokerControllerState = PokerControllerState.PokerDealerNewGame;
    }

    /// <summary>
    /// Runs only after the dealer has received both the players and the cards. It sets
    /// PokerDealerController's state through a class-level member, so no dealer instance reference
    /// is needed.
    /// </summary>
    void DoPokerDealerNewGame()
    {
        PokerDealerController.CurrentPokerDealerControllerState = PokerDealerController.PokerDealerControllerState.DealerNewGame;
        _currentPokerControllerState = PokerControllerState.PokerIdle;
    }

    /// <summary>
    /// The last step: it does nothing and sets no new state, so the machine stays here unless other
    /// code assigns CurrentPokerControllerState.
    /// </summary>
    void DoPokerIdle()
    {

    }

}
