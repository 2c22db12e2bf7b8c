/*
 * A Unity component whose only method, Test, logs a fixed message.
 */
using UnityEngine;

public class PokerDealerControllerMulti : MonoBehaviour
{
	public void Test()
	{
		Debug.Log("Test @ PokerDealerControllerMulti(class)");
	}
}
