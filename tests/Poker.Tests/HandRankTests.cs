using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using Rank = PokerController.PokerRank;

namespace Poker.Tests
{
	public class HandRankTests
	{
		static readonly Dictionary<string, PlayCard.Suit> Suits = new Dictionary<string, PlayCard.Suit>
		{
			{ "C", PlayCard.Suit.SUIT_C }, { "D", PlayCard.Suit.SUIT_D }, { "H", PlayCard.Suit.SUIT_H }, { "S", PlayCard.Suit.SUIT_S }
		};
		static readonly string[] Ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };

		/// <summary>
		/// Seven cards such as "AS 10H", with a low-ace copy of each ace appended as the showdown
		/// does, ranked by the dealer of a table the host built.
		/// </summary>
		static Rank RankOf(string hand, out List<PlayCard> best)
		{
			List<PlayCard> cards = hand.Split(' ').Select(Card).ToList();
			cards.AddRange(cards.Where(card => card.CardRank == PlayCard.Rank.RANK_A).Select(ace => new PlayCard(ace.CardSuit, PlayCard.Rank.RANK_LOWACE)).ToList());
			best = new List<PlayCard>();
			return _dealer.CalculatePokerHand(cards, best, new List<PlayCard>());
		}

		static PlayCard Card(string card)
		{
			return new PlayCard(Suits[card.Substring(card.Length - 1)], PlayCard.Rank.RANK_2 + System.Array.IndexOf(Ranks, card.Substring(0, card.Length - 1)));
		}

		/// <summary>
		/// Gives cards already dealt other suits and ranks.
		/// </summary>
		static void Set(List<PlayCard> dealt, string cards)
		{
			string[] names = cards.Split(' ');
			for (int i = 0; i < names.Length; i++)
			{
				dealt[i].CardSuit = Card(names[i]).CardSuit;
				dealt[i].CardRank = Card(names[i]).CardRank;
			}
		}

		static string Names(List<PlayCard> cards)
		{
			return string.Join(",", cards.Select(card => card.ToString().Trim()));
		}

		readonly static PokerDealerController _dealer = Deal();

		static PokerDealerController Deal()
		{
			Table.Deal(1);
			return Table.Dealer;
		}

		[Theory]
		[InlineData("KD QC 9S 7H 5D 3C 2S", Rank.HIGH_CARD)]
		[InlineData("KD KC 9S 7H 5D 3C 2S", Rank.ONE_PAIR)]
		[InlineData("KD KC 9S 9H 5D 3C 2S", Rank.TWO_PAIR)]
		[InlineData("KD KC KS 7H 5D 3C 2S", Rank.THREE_OF_A_KIND)]
		[InlineData("9D 8C 7S 6H 5D KC 2S", Rank.STRAIGHT)]
		[InlineData("AC 2D 3H 4S 5C 9D KH", Rank.STRAIGHT)]
		[InlineData("KH JH 9H 7H 4H QC 2S", Rank.FLUSH)]
		[InlineData("KD KC KS 7H 7D 3C 2S", Rank.FULL_HOUSE)]
		[InlineData("KD KC KS KH 5D 3C 2S", Rank.FOUR_OF_A_KIND)]
		[InlineData("9S 8S 7S 6S 5S KD 2C", Rank.STRAIGHT_FLUSH)]
		[InlineData("AS KS QS JS 10S 3D 2C", Rank.ROYAL_FLUSH)]
		public void EachRankFromHighCardToRoyalFlush(string hand, Rank rank)
		{
			Assert.Equal(rank, RankOf(hand, out _));
		}

		/// <summary>
		/// Four suited cards and an ace, whose low copy counts toward no suit; a flush with its
		/// ace; six of a suit; a flush holding a straight of mixed suits; a straight flush below a
		/// higher card of its suit.
		/// </summary>
		[Theory]
		[InlineData("AS 9S 6S 3S KD QC 8H", Rank.HIGH_CARD, "Ace of Spades,King of Diamonds,Queen of Clubs,9 of Spades,8 of Hearts,6 of Spades,3 of Spades")]
		[InlineData("AS KS 9S 6S 3S QC 8H", Rank.FLUSH, "Ace of Spades,King of Spades,9 of Spades,6 of Spades,3 of Spades")]
		[InlineData("KH JH 9H 7H 4H 2H QC", Rank.FLUSH, "King of Hearts,Jack of Hearts,9 of Hearts,7 of Hearts,4 of Hearts")]
		[InlineData("KH 9H 8H 2H 7H 6C 5C", Rank.FLUSH, "King of Hearts,9 of Hearts,8 of Hearts,7 of Hearts,2 of Hearts")]
		[InlineData("KH 9H 8H 7H 6H 5H 2C", Rank.STRAIGHT_FLUSH, "9 of Hearts,8 of Hearts,7 of Hearts,6 of Hearts,5 of Hearts")]
		public void SuitedHandsRankAndListTheirBestCards(string hand, Rank rank, string cards)
		{
			Assert.Equal(rank, RankOf(hand, out List<PlayCard> best));
			Assert.Equal(cards, Names(best));
		}

		[Fact]
		public void AShowdownOfTwoFlushesPaysTheHigherOne()
		{
			Session session = Table.Deal(1);
			Table.PlayUntil(session, screen => screen.Contains("CommunityCard_4"));
			List<PokerPlayer> rivals = Table.Dealer.GetJoinedPlayers().Select(p => p.GetComponent<PokerPlayer>()).Where(p => !p.HasFolded && p.Name != "Player").ToList();
			Set(Table.Dealer.GetCommunityCards(), "KH 9H 8H 2H 5C");
			Set(Table.Seat("Player").GetPocketCards(), "AH 4D");
			// A flush with a straight of mixed suits in it.
			Set(rivals[0].GetPocketCards(), "7H 6C");
			foreach (PokerPlayer other in rivals.Skip(1))
			{
				Set(other.GetPocketCards(), "3D 3C");
			}

			Table.PlayUntil(session, screen => screen.Contains("Button: Continue?"));
			Assert.Contains("Label: " + rivals[0].Name + " eliminated (low hand), has Flush", session.Screen);
			Assert.Contains("Label: Player wins with Flush", session.Screen);
			Assert.Equal(3000, Table.TotalScore());
			Assert.Empty(Engine.Errors);
		}
	}
}
