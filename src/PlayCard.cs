/*
 * Models a playing card as a suit and rank pair, with back colour and face style settings and a
 * link to a Unity GameObject. Cards sort by the declared order of Rank alone, so suit never
 * affects comparison. ToString builds text such as "King of Hearts ", using a single space for any
 * rank or suit outside the standard set.
 */
using UnityEngine;
using System;

public class PlayCard : IComparable<PlayCard> {
  public GameObject PlayCardGO;

  public enum Suit {
    SUIT_C, // club
    SUIT_D, // diamond
    SUIT_H, // heart
    SUIT_S, // spade
    SUIT_VOID_UP,
    SUIT_VOID_DOWN
  };

  public enum Back {
    Red,
    Blue
  };

  public enum Face {
    Simple,
    Traditional
  }

  public enum Rank {
    /// <summary>
    /// Declaration order matters because CompareTo uses it: RANK_LOWACE is 0 and sorts below 2,
    /// while RANK_A is 13 and sorts above the king.
    /// </summary>
    RANK_LOWACE,
    RANK_2,
    RANK_3,
    RANK_4,
    RANK_5,
    RANK_6,
    RANK_7,
    RANK_8,
    RANK_9,
    RANK_10,
    RANK_J,
    RANK_Q,
    RANK_K,
    RANK_A,
    RANK_JOKER,

    RANK_ALPHA_UP,
    RANK_ALPHA_DOWN,
    RANK_BETA_UP,
    RANK_BETA_DOWN,
    RANK_GAMMA_UP,
    RANK_GAMMA_DOWN,
    RANK_DELTA_UP,
    RANK_DELTA_DOWN,
    RANK_THETA_UP,
    RANK_THETA_DOWN
  };

  private Suit _suit;
  private Rank _rank;
  private Back _back;
  private Face _face;

  /// <summary>
  /// Back and face are not set here, so they keep their first enum values, Red and Simple, until
  /// assigned.
  /// </summary>
  public PlayCard(Suit suit, Rank rank) {
    this._suit = suit;
    this._rank = rank;
  }

  public Suit CardSuit {
    get { return _suit; }
    set { _suit = value; }
  }

  public Rank CardRank {
    get { return _rank; }
    set { _rank = value; }
  }

  public Back CardBack {
    get { return _back; }
    set { _back = value; }
  }

  public Face CardFace {
    get { return _face; }
    set { _face = value; }
  }

  /// <summary>
  /// Only rank is compared, so cards of the same rank but different suits return 0; a null other
  /// throws.
  /// </summary>
  public int CompareTo(PlayCard other) {
    return  _rank.CompareTo(other.CardRank);
  }

  public override string ToString() {
    string cardText = string.Empty;

    switch (_rank) {
      case Rank.RANK_LOWACE:
        cardText += "Low Ace of ";
        break;
      case Rank.RANK_2:
        cardText += "2 of ";
        break;
      case Rank.RANK_3:
        cardText += "3 of ";
        break;
      case Rank.RANK_4:
        cardText += "4 of ";
        break;
      case Rank.RANK_5:
        cardText += "5 of ";
        break;
      case Rank.RANK_6:
        cardText += "6 of ";
        break;
      case Rank.RANK_7:
        cardText += "7 of ";
        break;
      case Rank.RANK_8:
        cardText += "8 of ";
        break;
      case Rank.RANK_9:
        cardText += "9 of ";
        break;
      case Rank.RANK_10:
        cardText += "10 of ";
        break;
      case Rank.RANK_J:
        cardText += "Jack of ";
        break;
      case Rank.RANK_Q:
        cardText += "Queen of ";
        break;
      case Rank.RANK_K:
        cardText += "King of ";
        break;
      case Rank.RANK_A:
        cardText += "Ace of ";
        break;
      case Rank.RANK_JOKER:
        cardText += "Joker of ";
        break;
      // The alpha to theta ranks land here, so RANK_BETA_UP with SUIT_VOID_UP gives just two
      // spaces.
      default:
        cardText += " ";
        break;
    }

    switch (_suit) {
      case Suit.SUIT_C:
        cardText += "Clubs ";
        break;
      case Suit.SUIT_D:
        cardText += "Diamonds ";
        break;
      case Suit.SUIT_H:
        cardText += "Hearts ";
        break;
      case Suit.SUIT_S:
        cardText += "Spades ";
        break;
      default:
        cardText += " ";
        break;
    }

    // Every result ends with a trailing space.
    return cardText;
  }
}
