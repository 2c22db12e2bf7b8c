/*
 * Stores an unsigned chip value; Start sets it to 1, overwriting any earlier assignment.
 */
using UnityEngine;

public class CasinoChip : MonoBehaviour
{
	uint _chipvalue;
	
	// Use this for initialization
	void Start ()
	{
		_chipvalue=1;
	}
	
	public uint ChipValue
	{
		get
		{
			return _chipvalue;
		}
		set
		{
			_chipvalue=value;
		}
	}
}
