/*
 * Screen states for AllStatus; its Update and OnGUI act on INFO, PLAY, COIN_SHOP and PRIZES.
 */
using UnityEngine;

[System.Serializable]
public enum
STATE : int
{
	INFO = 0,
	PLAY = 1,
	COIN_SHOP = 2,
	COIN_SHOP2 = 3,
	FREE_COIN = 4,
	FREE_COIN2 = 5,
	PRIZES = 6,
	QUIT = 7
}//
