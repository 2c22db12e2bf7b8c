/*
 * Wraps a PokerController.PokerRank so lists of them can be sorted; CompareTo simply delegates to
 * the wrapped rank's own CompareTo.
 */
using UnityEngine;
using System;

public class FinalRanks : IComparable<FinalRanks> 
{
	private PokerController.PokerRank _finalRank;

	public FinalRanks(PokerController.PokerRank pokerrank)
	{
		_finalRank=pokerrank;
	}

	public PokerController.PokerRank FinalRank
	{
		get
		{
			return _finalRank;
		}
		set
		{
			_finalRank=value;
		}

	}

	
	public int CompareTo(FinalRanks other)
	{
		return _finalRank.CompareTo(other.FinalRank);
	}
}
