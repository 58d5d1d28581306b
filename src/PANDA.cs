/*
 * Six named panda states with fixed integer values from 0 to 5.
 */
using UnityEngine;

[System.Serializable]
public enum
PANDA : int
{
	NORMAL = 0,
	SAD = 1,
	SCARY = 2,
	STAR = 3,
	WAITING = 4,
	ROLL = 5
}//
