using UnityEngine;
using System.Collections.Generic;

/*
 * Class  : BatsmanScript
 * Usage  : The striker (on each batsman; the active one answers SharedInstance). He reads the player's swipe
 * 			while the ball comes and plays the shot, its timing judged from where the ball is at the swipe;
 * 			runs with the runner; walks in and off. BatsmanObject and RunnerObject are the two at the crease.
 */
public class BatsmanScript : MonoBehaviour {

	public BATSMAN_STATES currentState;
	public delegate void CurrentState();
	public CurrentState _currentState;

	public Player_Details BatsmanObject;
	public Player_Details RunnerObject;
	public BATSMAN_TYPE batsManType;
	public SHOT_ACCURACY shotAccuracy		= SHOT_ACCURACY.NONE;

	public int RunningRuns					= 0;		// Runs completed on this ball
	public bool insideCrease				= true;		// In his ground, not running
	public bool isBatsmanAtKeeperEnd		= true;		// Nearer the keeper's end than the bowler's
	public bool isBatsmanAtCreaseEndLine	= true;		// Has made his ground at the end of a run
	public bool isStrikeChanged				= false;	// The ends change before the next ball (the over closed)
	public bool isBatsManOut				= false;

	// How far (units along the pitch) the ball may be from the bat at the swipe, for each timing
	private float perfectRange				= 10f;
	private float goodRange					= 25f;
	private float earlyRange					= 45f;
	private float runSpeed					= 60f;
	private float walkSpeed					= 40f;

	private SwipeControl swipeControl;
	private Vector3 runFrom;
	private Vector3 runTo;

	private static BatsmanScript _instance = null;
	public static BatsmanScript SharedInstance {
		get {
			// Both batsmen carry this script; only the one playing is active.
			if (_instance == null || !_instance.gameObject.active) {
				_instance = FindObjectOfType (typeof(BatsmanScript)) as BatsmanScript;
			}
			return _instance;
		}
	}

	void Start () {
		swipeControl	=	new SwipeControl();
	}

	void Update () {
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME){
			_currentState();
		}
	}

	/*
	 * Method : setBatsManDetailsObject()
	 * Usage  : The batsman chosen on the select screens (GameManager.BatsManIndex, and RunnerIndex for the
	 * 			runner at the start); a chosen player is no longer available
	 */
	public void setBatsManDetailsObject(){
		List<Player_Details> team	=	InGamecontroller.SharedInstance.isPlayerBatting ? GameManager.SharedInstance.PlayerTeam : GameManager.SharedInstance.OpponentTeam;
		for(int i = 0; i < team.Count; i++){
			if(team[i].PlayerId == GameManager.SharedInstance.BatsManIndex){
				BatsmanObject				=	team[i];
				BatsmanObject.isAvailable	=	false;
			}
			if(RunnerObject == null && team[i].PlayerId == GameManager.SharedInstance.RunnerIndex){
				RunnerObject				=	team[i];
				RunnerObject.isAvailable	=	false;
			}
		}
		batsManType		=	BatsmanObject.batsManType;
		isBatsManOut	=	false;
	}

	public void StrikeChange(){
		Player_Details striker	=	BatsmanObject;
		BatsmanObject			=	RunnerObject;
		RunnerObject			=	striker;
		batsManType				=	BatsmanObject.batsManType;
	}

	/*
	 * Method : StartBatsMan()
	 * Usage  : At each new ball; the strike changes after an odd number of runs run (not when they were
	 * 			given up for a wicket or a boundary) and when the over has closed
	 */
	public void StartBatsMan(){
		if(BatsmanObject == null){
			setBatsManDetailsObject();
		}
		UMPIRE_DECISION decision	=	Umpire.SharedInstance.currentDecision;
		if(RunningRuns % 2 == 1 && decision != UMPIRE_DECISION.OUT && decision != UMPIRE_DECISION.FOUR && decision != UMPIRE_DECISION.SIX){
			isStrikeChanged	=	!isStrikeChanged;
		}
		if(isStrikeChanged){
			StrikeChange();
			isStrikeChanged	=	false;
		}
		RunningRuns					=	0;
		shotAccuracy				=	SHOT_ACCURACY.NONE;
		insideCrease				=	true;
		isBatsmanAtKeeperEnd		=	true;
		isBatsmanAtCreaseEndLine	=	true;
		InGamecontroller.SharedInstance.toggleRunButton	=	true;

		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND){
			transform.position	=	InGamecontroller.SharedInstance.BatsManEnterPosition.position;
			setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);
		}else{
			transform.position	=	InGamecontroller.SharedInstance.RunPositons[0].position;
			faceBowler();
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	public void setCurrentStateTo(BATSMAN_STATES state){
		currentState	=	state;
		Transform[] ends	=	InGamecontroller.SharedInstance.RunPositons;

		if(state <= BATSMAN_STATES.PULL){
			_currentState	=	playShot;
		}else if(state >= BATSMAN_STATES.HOOK_RETURN && state <= BATSMAN_STATES.PULL_RETURN){
			_currentState	=	shotReturn;
		}else{
			switch(currentState)
			{
			case BATSMAN_STATES.IDLE_STAND:
			case BATSMAN_STATES.IDLE_STAND_TO_TAP:
			case BATSMAN_STATES.IDLE_TAP:
				_currentState	=	waitForBall;
				break;
			case BATSMAN_STATES.RUN:
				runFrom			=	isBatsmanAtKeeperEnd ? ends[0].position : ends[1].position;
				runTo			=	isBatsmanAtKeeperEnd ? ends[1].position : ends[0].position;
				startRunning(state);
				break;
			case BATSMAN_STATES.CANCEL_RUN:
				// Back to the end the run started from.
				Vector3 end		=	runTo;
				runTo			=	runFrom;
				runFrom			=	end;
				startRunning(state);
				break;
			case BATSMAN_STATES.CREASE_BAT:
				_currentState	=	creaseBat;
				break;
			case BATSMAN_STATES.EXIT_GROUND:
				_currentState	=	exitGround;
				break;
			case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
				_currentState	=	enterGround;
				break;
			default:
				_currentState	=	null;
				break;
			}
		}
		animation.CrossFade(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name);
	}

	private void startRunning(BATSMAN_STATES state){
		_currentState				=	run;
		insideCrease				=	false;
		isBatsmanAtCreaseEndLine	=	false;
		transform.LookAt(runTo);
		Runner.SharedInstance.setCurrentStateTo(state);
	}

	private void faceBowler(){
		Vector3 bowlerEnd	=	InGamecontroller.SharedInstance.RunPositons[1].position;
		transform.LookAt(new Vector3(bowlerEnd.x, transform.position.y, bowlerEnd.z));
	}

	/*
	 * Method : waitForBall()
	 * Usage  : Ready at the crease while the bowler runs in; the swipe is read while the ball comes
	 */
	private void waitForBall(){
		InGamecontroller game	=	InGamecontroller.SharedInstance;
		if(shotAccuracy != SHOT_ACCURACY.NONE || (game.currentState != INGAME_STATES.START_BOWLING && game.currentState != INGAME_STATES.READY_TO_PLAY)){
			return;
		}
		if(currentState == BATSMAN_STATES.IDLE_STAND){
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);
		}else if(currentState == BATSMAN_STATES.IDLE_STAND_TO_TAP && !animation.isPlaying){
			setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
		}

		BATSMAN_STATES shot	=	swipeControl.GetSwipe();
		if(shot != BATSMAN_STATES.NONE && game.isPlayerBatting && BallScript.SharedInstance.useTranslate == 0){
			// Positive while the ball is still coming, negative once it has passed the bat.
			float distance	=	BallIndicatorScript.SharedInstance.swipeIndicator.position.z - BallScript.SharedInstance.transform.position.z;
			if(distance > earlyRange){
				shotAccuracy	=	SHOT_ACCURACY.VERY_EARLY;
			}else if(distance > goodRange){
				shotAccuracy	=	SHOT_ACCURACY.EARLY;
			}else if(distance > perfectRange){
				shotAccuracy	=	SHOT_ACCURACY.GOOD_LEFT;
			}else if(distance >= -perfectRange){
				shotAccuracy	=	SHOT_ACCURACY.PERFECT;
			}else if(distance >= -goodRange){
				shotAccuracy	=	SHOT_ACCURACY.GOOD_RIGHT;
			}else if(distance >= -earlyRange){
				shotAccuracy	=	SHOT_ACCURACY.LATE;
			}else{
				shotAccuracy	=	SHOT_ACCURACY.VERY_LATE;
			}
			setCurrentStateTo((BATSMAN_STATES)Mathf.Clamp((int)shot, (int)BATSMAN_STATES.HOOK, (int)BATSMAN_STATES.PULL));
		}
	}

	private void playShot(){
		if(!animation.isPlaying){
			setCurrentStateTo((BATSMAN_STATES)((int)currentState + 19));	// its return
		}
	}

	private void shotReturn(){
		if(!animation.isPlaying){
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	/*
	 * Method : run()
	 * Usage  : RUN and CANCEL_RUN; a run counts when he makes his ground at the other end while the ball is live and nobody is out
	 */
	private void run(){
		Transform[] ends		=	InGamecontroller.SharedInstance.RunPositons;
		transform.position		=	Vector3.MoveTowards(transform.position, runTo, runSpeed * Time.deltaTime);
		isBatsmanAtKeeperEnd	=	Vector3.Distance(transform.position, ends[0].position) < Vector3.Distance(transform.position, ends[1].position);
		if(transform.position == runTo){
			insideCrease				=	true;
			isBatsmanAtCreaseEndLine	=	true;
			if(currentState == BATSMAN_STATES.RUN && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && !isBatsManOut){
				RunningRuns ++;
				InGamecontroller.SharedInstance.CurrentMatchRuns ++;
				BatsmanObject.BatsmanRuns ++;
				InGamecontroller.SharedInstance.toggleRunButton	=	true;
			}
			setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
		}
	}

	private void creaseBat(){
		if(!animation.isPlaying){
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	private void exitGround(){
		walkTo(InGamecontroller.SharedInstance.ExitPosition.position);
	}

	private void enterGround(){
		if(walkTo(InGamecontroller.SharedInstance.RunPositons[0].position)){
			faceBowler();
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	private bool walkTo(Vector3 place){
		transform.LookAt(new Vector3(place.x, transform.position.y, place.z));
		transform.position	=	Vector3.MoveTowards(transform.position, place, walkSpeed * Time.deltaTime);
		return transform.position == place;
	}

	/*
	 * Method : BatsManOnGUI()
	 * Usage  : The shot-accuracy meter after a shot: the ball sits on the band of the timing, early on the left
	 */
	public void BatsManOnGUI(){
		if(InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.isDisplayHud && shotAccuracy != SHOT_ACCURACY.NONE){
			gui.DrawTexture(330, 10, 300, 40, IMAGE_TYPE.TEX_HUD_SHOT_ACCURACY);
			gui.DrawTexture(330 + (int)shotAccuracy * 300 / 7f + 7, 16, 28, 28, IMAGE_TYPE.TEX_HUD_SHOT_ACCURACY_BALL);
		}
	}
}
