using UnityEngine;
using System.Collections;

/*
 * Class  : Umpire
 * Usage  : Signals each decision and counts it: the extras of a wide or no-ball and the one final
 * 			decision of every delivery, then moves the game on once the signal has been shown.
 */
public class Umpire : MonoBehaviour {

	public UMPIRE_DECISION currentDecision;
	public AnimationClip[] animationClip;			// One clip per UMPIRE_DECISION, in its order
	public bool ShoulderNoBall				= false;	// No-ball for height: no free hit follows
	public bool stopCoroutine				= false;	// Set to drop the pending state change
	private float cheerGirlsTime			= 5.0f;		// Cheer girls lead on by themselves after this

	private BALL_TYPE ballType				= BALL_TYPE.GOOD_BALL;	// This delivery's type, counted once
	private int ballIndex					= -1;		// Its place in BallsTypeList once decided
	private Player_Details striker;						// Who faces it: a run out may change ends first

	private static Umpire _instance = null;
	public static Umpire SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Umpire)) as Umpire;
			}
			return _instance;
		}
	}

	/*
	 * Method : UmpireStart()
	 * Usage  : A new delivery: drop the last signal and start counting afresh
	 */
	public void UmpireStart(){
		stopCoroutine		=	true;
		StopAllCoroutines();
		ballType			=	BALL_TYPE.GOOD_BALL;
		ballIndex			=	-1;
		ShoulderNoBall		=	false;
		striker				=	BatsmanScript.SharedInstance.BatsmanObject;
		// The over's first ball starts the per-over boundary counts again.
		if(InGamecontroller.SharedInstance.BallsTypeList.Count == 0){
			InGamecontroller.SharedInstance.fourHitCount_serialHitter	=	0;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER	=	0;
		}
		setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
	}

	public void setUmpireDecisionTo(UMPIRE_DECISION decision){
		InGamecontroller game		=	InGamecontroller.SharedInstance;
		currentDecision				=	decision;

		switch(currentDecision)
		{
		case UMPIRE_DECISION.IDLE:
			break;

		case UMPIRE_DECISION.WIDE:
		case UMPIRE_DECISION.NO_BALL:
			// At the pitch view the last ball's no-ball is only announced: this ball is a free hit.
			if(game.currentState == INGAME_STATES.SHOW_PITCH){
				currentDecision		=	UMPIRE_DECISION.FREE_HIT;
				break;
			}
			countExtra(currentDecision == UMPIRE_DECISION.WIDE ? BALL_TYPE.WIDE_BALL : BALL_TYPE.NO_BALL);
			if(currentDecision == UMPIRE_DECISION.WIDE){
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
			}
			break;

		default:		// NODDING, FOUR, SIX, OUT, BYE, LEG_BYE: the one final decision of the delivery
			if(ballIndex != -1){
				return;
			}
			Player_Details batsman	=	BatsmanScript.SharedInstance.BatsmanObject;
			int runningRuns			=	BatsmanScript.SharedInstance.RunningRuns;

			if(BallIndicatorScript.SharedInstance.isNoBall){
				countExtra(BALL_TYPE.NO_BALL);
			}
			// Only a no-ball from BallIndicatorScript (not one for height) makes the next ball a free hit.
			game.isResetFreeHitFlag	=	!BallIndicatorScript.SharedInstance.isNoBall || ShoulderNoBall;
			if(!game.isResetFreeHitFlag){
				game.isFreeHit		=	true;
			}
			ballIndex				=	game.BallsTypeList.Add(ballType);
			game.NoOfBallsThrown ++;
			if(ballType != BALL_TYPE.WIDE_BALL){
				striker.BallsPlayed ++;
			}

			if(currentDecision == UMPIRE_DECISION.FOUR || currentDecision == UMPIRE_DECISION.SIX){
				// The boundary stands in place of the runs already run.
				int runs				=	(currentDecision == UMPIRE_DECISION.FOUR ? 4 : 6) - runningRuns;
				game.CurrentMatchRuns	+=	runs;
				batsman.BatsmanRuns		+=	runs;
				if(currentDecision == UMPIRE_DECISION.FOUR){
					batsman.Fours ++;
					game.fourHitCount_serialHitter ++;
					game.fourHitCount_BoundaryBlaster ++;
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_4_RUNS);
					MySound.playSound(SOUND_CLIP.UMPIRE_FOUR, transform, 0.5f, false);
				}else{
					batsman.Sixes ++;
					game.sixHitCount_POWER_HITTER ++;
					game.sixHitCount_ThunderBlade ++;
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_6_RUNS);
					MySound.playSound(SOUND_CLIP.UMPIRE_SIX, transform, 0.5f, false);
				}
			}else if(currentDecision == UMPIRE_DECISION.OUT){
				game.WicketCount ++;
				// A run out is not the bowler's wicket.
				if(batsman.outStatus != "Run out"){
					BowlerScript.SharedInstance.BowlerObject.Wickets ++;
				}
				game.WicketSequenceList[game.WicketSequenceList.Count - 1] = 1;		// replaces this ball's 0
				game.THE_DESOLATOR_overWicketCount ++;
				game.THE_WRECKING_BALL_overWicketCount ++;
				game.updateTotalWicketCount();
				game.updateTournamentWicketCount();
				batsman.isOut		=	true;
				BatsmanScript.SharedInstance.isBatsManOut	=	true;
				Effects.SharedInstance.DisplayEffect(batsman.outStatus == "Run out" ? EFFECTS.EFFECT_RUN_OUT : EFFECTS.EFFECT_OUT);
				MySound.playSound(SOUND_CLIP.UMPIRE_OUT, transform, 0.5f, false);
			}else if(runningRuns > 0){
				Effects.SharedInstance.DisplayEffect((EFFECTS)(runningRuns - 1));	// EFFECT_1_RUN onwards
			}

			game.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
			stopCoroutine			=	false;
			// A boundary or a wicket: the crowd cheers and the cheer girls follow the signal.
			if(currentDecision == UMPIRE_DECISION.FOUR || currentDecision == UMPIRE_DECISION.SIX || currentDecision == UMPIRE_DECISION.OUT){
				MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, 0.5f, false);
				StartCoroutine(setStateAfterSignal(INGAME_STATES.SHOW_CHEERS_GIRLS));
			}else{
				StartCoroutine(setStateAfterSignal(INGAME_STATES.BOWLER_RETURN_BACK));
			}
			break;
		}
		animation.CrossFade(animationClip[(int)currentDecision].name);
	}

	/*
	 * Method : countExtra()
	 * Usage  : One run and one extra for a wide or no-ball, once per delivery
	 */
	private void countExtra(BALL_TYPE type){
		if(ballType != BALL_TYPE.GOOD_BALL){
			return;
		}
		ballType											=	type;
		InGamecontroller.SharedInstance.CurrentMatchRuns ++;
		InGamecontroller.SharedInstance.TotalGameExtras ++;
		BowlerScript.SharedInstance.BowlerObject.BowlerExtras ++;
		// Called after the delivery was decided, the ball already listed becomes the extra.
		if(ballIndex != -1){
			InGamecontroller.SharedInstance.BallsTypeList[ballIndex]	=	type;
		}
	}

	private IEnumerator setStateAfterSignal(INGAME_STATES state){
		yield return new WaitForSeconds(animationClip[(int)currentDecision].length);
		if(!stopCoroutine){
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
			// Without Skip the cheer girls lead on as their Skip does; that Skip cancels this.
			if(state == INGAME_STATES.SHOW_CHEERS_GIRLS){
				InGamecontroller.SharedInstance.setCurrentInGameStateAfter(!BatsmanScript.SharedInstance.isBatsManOut ? INGAME_STATES.BOWLER_RETURN_BACK :
					(BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out" ? INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE : INGAME_STATES.BATSMAN_EXIT_GROUND), cheerGirlsTime);
			}
		}
	}
}
