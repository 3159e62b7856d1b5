using UnityEngine;
using System.Collections.Generic;

/*
 * Class  : BowlerScript
 * Usage  : The bowling side's bowler: from his mark into the run-up (fast or spin), the ball let go in the
 * 			throw, the follow-through; a ball hit back his way goes to the fielder linked to him.
 */
public class BowlerScript : MonoBehaviour {

	public BOWLER_STATES currentState;
	public delegate void CurrentState();
	public CurrentState _currentState;

	public Player_Details BowlerObject;
	public BOWLER_TYPE bowlerType;
	public int bowlerRunsAtStartOfOver		= 0;
	public bool releaseBall					= false;	// Set as the ball leaves the hand; BallScript takes it from there

	public AnimationClip[] animationClip;				// Indexed by BOWLER_STATES
	public Transform[] RunUpPositions;					// 0 left side, 1 right side
	public Transform[] ReleasePositions;				// 0 left side, 1 right side
	private float fastRunSpeed				= 70f;
	private float spinRunSpeed				= 45f;
	private float releaseTime				= 0.5f;		// Part of the throw clip when the ball is let go
	private float settleSpeed				= 15f;

	private int side						= 0;
	private bool ballReleased				= false;

	private static BowlerScript _instance = null;
	public static BowlerScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(BowlerScript)) as BowlerScript;
			}
			return _instance;
		}
	}

	void Update () {
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME){
			_currentState();
		}
	}

	/*
	 * Method : SetBowlerDetailsObject()
	 * Usage  : The bowler picked for the over (GameManager.BowlerIndex is his PlayerId); the over opens here
	 */
	public void SetBowlerDetailsObject(){
		List<Player_Details> team	=	InGamecontroller.SharedInstance.isPlayerBatting ? GameManager.SharedInstance.OpponentTeam : GameManager.SharedInstance.PlayerTeam;
		for(int i = 0; i < team.Count; i++){
			if(team[i].PlayerId == GameManager.SharedInstance.BowlerIndex){
				BowlerObject	=	team[i];
			}
		}
		bowlerType					=	BowlerObject.BowlerBowlingType;
		bowlerRunsAtStartOfOver		=	BowlerObject.BowlerRuns;

		InGamecontroller game		=	InGamecontroller.SharedInstance;
		game.RunsAtStartOfOver					=	game.CurrentMatchRuns;
		game.Achievement_RunsAtStartOfOver_20	=	game.CurrentMatchRuns;
		game.Achievement_RunsAtStartOfOver_30	=	game.CurrentMatchRuns;
		game.Check_BALL_BLASTER					=	true;
		game.Check_GOLDEN_OVER_BAT				=	true;
		GameManager.SharedInstance.OverChange	=	false;
	}

	/*
	 * Method : StartBowler()
	 * Usage  : Back at his mark for the next ball
	 */
	public void StartBowler(){
		gameObject.SetActive(true);
		releaseBall		=	false;
		toMark();
		setCurrentStateTo(BOWLER_STATES.IDLE);
	}

	// The side is chosen with each ball (InGamecontroller.isLeftSideBowler).
	private void toMark(){
		side				=	InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 1;
		transform.position	=	RunUpPositions[side].position;
		transform.LookAt(new Vector3(ReleasePositions[side].position.x, transform.position.y, ReleasePositions[side].position.z));
	}

	public void setCurrentStateTo(BOWLER_STATES state){
		currentState	=	state;

		switch(currentState)
		{
		case BOWLER_STATES.IDLE:
			_currentState	=	null;
			break;
		case BOWLER_STATES.IDLE_TO_RUN_POSE:
			_currentState	=	idleToRunPose;
			ballReleased	=	false;
			toMark();
			break;
		case BOWLER_STATES.BOWLER_FAST_RUN:
		case BOWLER_STATES.BOWLER_SPIN_RUN:
			_currentState	=	runUp;
			break;
		case BOWLER_STATES.THROWBALL:
			_currentState	=	throwBall;
			break;
		case BOWLER_STATES.BODY_SETTLEMENT_1:
			_currentState	=	bodySettlement;
			break;
		case BOWLER_STATES.FIELDER:
			// The fielder linked to the bowler takes his place and goes for the ball.
			_currentState	=	null;
			for(int i = 0; i < InGamecontroller.SharedInstance.Fielders.Length; i++){
				Fielder fielder		=	InGamecontroller.SharedInstance.Fielders[i];
				if(fielder != null && fielder.Bowler == transform){
					fielder.gameObject.SetActive(true);
					fielder.transform.position	=	new Vector3(transform.position.x, 0, transform.position.z);
				}
			}
			Fielder.MoveBowlerTowardBall	=	true;
			gameObject.SetActive(false);
			return;
		}
		animation.CrossFade(animationClip[(int)state].name);
	}

	private void idleToRunPose(){
		if(!animation.isPlaying){
			setCurrentStateTo(bowlerType == BOWLER_TYPE.SPIN_BOWLER ? BOWLER_STATES.BOWLER_SPIN_RUN : BOWLER_STATES.BOWLER_FAST_RUN);
		}
	}

	private void runUp(){
		Vector3 crease		=	new Vector3(ReleasePositions[side].position.x, transform.position.y, ReleasePositions[side].position.z);
		transform.position	=	Vector3.MoveTowards(transform.position, crease, (currentState == BOWLER_STATES.BOWLER_SPIN_RUN ? spinRunSpeed : fastRunSpeed) * Time.deltaTime);
		if(transform.position == crease){
			setCurrentStateTo(BOWLER_STATES.THROWBALL);
		}
	}

	private void throwBall(){
		if(!ballReleased && (!animation.isPlaying || animation[animationClip[(int)currentState].name].normalizedTime >= releaseTime)){
			ballReleased	=	true;
			releaseBall		=	true;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_RUNUP);
		}
		if(!animation.isPlaying){
			setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);
		}
	}

	private void bodySettlement(){
		transform.position	+=	transform.forward * settleSpeed * Time.deltaTime;
		if(!animation.isPlaying){
			setCurrentStateTo(BOWLER_STATES.IDLE);
		}
	}
}
