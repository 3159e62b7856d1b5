using UnityEngine;

/// <summary>
/// Order must match the store power-up buttons in IMAGE_TYPE, which list the same seven items in
/// this sequence.
/// </summary>
public enum STORE
{
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	BAT_MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	FIRE_BALL,
	SPEED_BALL,
	BALL_MAD_UMPIRE
}
