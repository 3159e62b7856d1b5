/*
 * Tournament stages in order: three knockout rounds, then semi-final and final.
 */
using UnityEngine;

public enum TOURNAMENT
{
	KNOCK_OUT_ROUND1 ,
	KNOCK_OUT_ROUND2 ,
	KNOCK_OUT_ROUND3 ,
	SEMI_FINAL       ,
	FINAL ,
}
