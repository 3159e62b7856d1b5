/*
 * Lists the wicket-keeper's animation states: catches, dives and stumpings to each side, plus
 * throwing, appealing and getting ready.
 */
using UnityEngine;
				
public enum WICKET_KEEPER_STATES{
								IDLE,
								CATCH_RIGHT,
								CATCH_LEFT,
								DIVE_RIGHT,
								DIVE_LEFT,
								STUMP_RIGHT,
								STUMP_LEFT,
								PICK_THROWBALL,
								GET_READY,
								APPEAL,
								SIT_TO_STAND,
								RUN_TOWARDS_STUMP,
								CATCH_JUMP
								}
