/*
 * Lists umpire signals, from idle and nodding to scoring calls, extras, reviews and free hits.
 */
using UnityEngine;

public enum UMPIRE_DECISION{
							IDLE,							
							SIX,						
							OUT,						
							NO_BALL,						
							WIDE,						
							BYE,						
							FOUR,						
							NODDING,						
							LEG_BYE,						
							THIRD_UMPIRE,
							POWER_PLAY,
							FREE_HIT}
