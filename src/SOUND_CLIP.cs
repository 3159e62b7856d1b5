/*
 * Names each sound clip: interface clicks, ball hits, crowd noise, umpire calls and results.
 */
using UnityEngine;


public enum SOUND_CLIP{
							BUTTON_CLICK,
							BALL_HIT,
							CHEER_GIRLS,
							CROWD_HIGH,
							CROWD_MEDIUM,
							INGAME_CROWD_MUSIC,
							UMPIRE_FOUR,
							UMPIRE_OUT,
							UMPIRE_SIX,
							MAIN_MENU,
							YOU_WIN,
							YOU_LOST
						}
