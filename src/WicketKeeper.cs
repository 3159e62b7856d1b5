/*
 * Runs the wicket keeper as a state machine. setCurrentStateTo stores the state and picks a
 * per-frame handler and an animation speed. It moves or turns the keeper where the state needs it,
 * then cross-fades to the clip whose animationClip index equals the state's enum value. Update
 * calls the handler only while the game is INGAME. When the ball reaches the keeper, a throw leads
 * to a catch or stumping; otherwise a horizontal ray from the ball picks a catch, dive or jump.
 * Most handlers return to IDLE when their clip ends, while stumping rules out or not out and then
 * clears the handler.
 */
using UnityEngine;

public class WicketKeeper : MonoBehaviour 
{
	public WICKET_KEEPER_STATES currentState;

	public  delegate void CurrentState();
	/// <summary>
	/// Handler that Update calls each frame. Null means the keeper has no per-frame logic, as after
	/// PICK_THROWBALL or a finished stumping.
	/// </summary>
	public  CurrentState _currentState;

	public Transform IdlePosition;
	/// <summary>
	/// Indexed by the integer value of WICKET_KEEPER_STATES, so every state needs a clip at its
	/// enum position.
	/// </summary>
	public AnimationClip[] animationClip;
	Animation animaton;

	public float animationSpeed;
	public float idleAnimationSpeed;
	public float stumpingAnimationSpeed;
	public float catchAnimationSpeed;
	public float RunAnimationSpeed;
	/// <summary>
	/// When set, idle may send the keeper running to the stump. spawnKeeper clears it, and idle
	/// clears it when the run begins.
	/// </summary>
	public bool runFlag = true;
	/// <summary>
	/// Speed in world units per second, used by RunTowardsStump.
	/// </summary>
	float RunSpeeed = 52.0f;

	public Transform RightSidePosition;
	public Transform LeftSidePosition;
	
	public Transform RH_StumpingPosition;
	public Transform LH_StumpingPosition;

	public Transform BallPosition;
	public bool ballIsInView;

	Vector3 relativePosition;
	RaycastHit hit;
	/// <summary>
	/// Bit mask 512 (1 &lt;&lt; 9) limits the zone raycast in setWicketKeeperState to layer 9.
	/// </summary>
	int layerMask = 512;

	public Transform fielder;

	public bool stumpRightSide;
	public Transform StumpPosition;
	bool showStumpAnimation;

	bool isOut;

	public WicketKeeper()
	{
		
	}
	
	private static WicketKeeper _instance = null;
	public static WicketKeeper SharedInstance
	{
		get
		{
			// Looks up the first WicketKeeper in the scene and caches it. Unity's overloaded bool
			// test also repeats the search after the cached object is destroyed.
			if(!_instance)
			{
				_instance = FindObjectOfType(typeof(WicketKeeper)) as WicketKeeper; 
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Caches the Animation component once, then resets to IDLE and places the keeper. The cache
	/// must be set first because setCurrentStateTo ends by cross-fading on it.
	/// </summary>
	public void StartWicketKeeper()
	{
		if(!animaton)
		{
			animaton = gameObject.animation;
		}
		setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		spawnKeeper();
	}
	
	void Update()
	{
		if(_currentState != null)
		{	
			if(GameStates.currentState == GAME_STATE.INGAME)
			{
				_currentState();
			}
		}
	}
	
	public void spawnKeeper()
	{
		// Stands on the right-side mark for a right-handed batsman, and on the left-side mark
		// otherwise.
		transform.position = BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN ? RightSidePosition.position : LeftSidePosition.position;
		transform.eulerAngles = IdlePosition.eulerAngles;
		runFlag = false;

	}
	
	
	public void setCurrentStateTo(WICKET_KEEPER_STATES state)
	{
		currentState = state;
		switch(currentState)
		{
		case WICKET_KEEPER_STATES.IDLE:
			_currentState = idle;
			animationSpeed = idleAnimationSpeed;
			ballIsInView = false;
			// Hides the ball held in the keeper's hand until a throw reaches him again in
			// OnTriggerEnter.
			BallPosition.renderer.enabled = false;
			break;
		case WICKET_KEEPER_STATES.CATCH_RIGHT:
			_currentState = catchRight;
			animationSpeed = catchAnimationSpeed;
			// When the ball is thrown in from the field, the keeper takes it at the stumps while
			// facing the fielder.
			if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
			{
				transform.position = StumpPosition.position;
				transform.LookAt(fielder);
			}
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
			break;
		case WICKET_KEEPER_STATES.CATCH_LEFT:
			_currentState = catchLeft;
			animationSpeed = catchAnimationSpeed;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);

			if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
			{
				transform.position = StumpPosition.position;
				transform.LookAt(fielder);
			}
			break;
		case WICKET_KEEPER_STATES.DIVE_RIGHT:
			_currentState = diveRight;
			animationSpeed = catchAnimationSpeed;
			if(BallIndicatorScript.SharedInstance.isNoBall)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
				
			}
			break;
		case WICKET_KEEPER_STATES.DIVE_LEFT:
			_currentState = diveLeft;
			animationSpeed = catchAnimationSpeed;
			if(BallIndicatorScript.SharedInstance.isNoBall)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);			
			}
			else if ((!BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
			}


			break;
		case WICKET_KEEPER_STATES.STUMP_RIGHT:
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			transform.position = RH_StumpingPosition.position;
			transform.rotation = RH_StumpingPosition.rotation;	
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.STUMP_LEFT:
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			transform.position = LH_StumpingPosition.position;
			transform.rotation = LH_StumpingPosition.rotation;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.PICK_THROWBALL:
			// There is no per-frame handler here. Instead, Invoke flags the ball for the stump
			// throw 0.12 seconds later.
			_currentState = null;
			animationSpeed = 1.0f;
			Invoke("pickAndThrowBall", 0.12f);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			break;
		case WICKET_KEEPER_STATES.GET_READY:
			_currentState = getReady;
			animationSpeed = idleAnimationSpeed;
			
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			_currentState = appeal;
			animationSpeed = idleAnimationSpeed;
			transform.LookAt(Umpire.SharedInstance.transform);
			break;
		case WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP:
			_currentState = RunTowardsStump;
			animationSpeed = RunAnimationSpeed;
			
			break;
		case WICKET_KEEPER_STATES.CATCH_JUMP:
			_currentState = catchJump;
			animationSpeed = idleAnimationSpeed;
			break;
		}
		// Every case reaches this point: the chosen speed is set on the state's clip and the
		// animation blends to it.
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade (animationClip[(int)state].name);
	}
	
	void idle()
	{
		// Stops the rest of idle from repositioning the keeper on the frame the run begins.
		bool startedRun = false;
		if(runFlag)
		{	
			if(!BallScript.SharedInstance.ishitToStump)
			{
				// The run starts when the batsman leaves the crease, the ball hits the bat, or
				// fielding or the bowler's chase begins. It does not start if the ball has already
				// hit the stumps.
				if(!BatsmanScript.SharedInstance.insideCrease || BallScript.SharedInstance.isHitToBat || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall)
				{
					runFlag = false;
					setCurrentStateTo(WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP);
					startedRun = true;
				}
			}
		}
		if(!startedRun && BallScript.SharedInstance != null)
		{
			if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
			{	
				transform.LookAt(fielder);		
				// Y is forced to 0 so the keeper stays on the ground while standing at the stump.
				transform.position = new Vector3(StumpPosition.position.x, 0, StumpPosition.position.z);
			}
			else
			{
				if(Fielder.fieldingActivated && !BallScript.SharedInstance.isBallAtWicketKeeper)
				{
					transform.LookAt(BallScript.SharedInstance.transform);
					// Keeps only the turn around the vertical axis, so the keeper faces the ball
					// without tilting.
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y,transform.eulerAngles.z);
				}
			}
		}
		if(_currentState != null)
		{
			// If the ball is in the keeper's hands while the batsman is out of his crease, a
			// stumping starts on the side given by stumpRightSide. The stumping check keeps it
			// from starting twice.
			if(BallScript.SharedInstance.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.insideCrease && _currentState != stumping )
			{
				if(stumpRightSide)
				{
					setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
				}
				else
				{
					setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
				}
			}
		}

	}

	void RunTowardsStump()
	{
		// Moves at most RunSpeeed*deltaTime per frame; at 52 units/s and a 0.02 s frame that is
		// 1.04 units. MoveTowards lands exactly on the target, so the equality check below can
		// succeed.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(StumpPosition.position.x,0,StumpPosition.position.z), RunSpeeed*Time.deltaTime);
		if(transform.position == new Vector3(StumpPosition.position.x,0,StumpPosition.position.z))
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}

	void OnTriggerEnter(Collider other)
	{

		// Reacts only to the ball, and only while it has not hit the stumps.
		if(other.tag == "Ball")
		{
			if(!BallScript.SharedInstance.ishitToStump)
			{
				if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
				{
					BallPosition.renderer.enabled = true;
					// A throw with the batsman safely in the crease is simply caught; otherwise
					// the keeper breaks the wicket.
					if(BatsmanScript.SharedInstance.insideCrease)
					{
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
					}
					else 
					if(stumpRightSide)
					{
						setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_RIGHT);
					}
					else
					{
						setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_LEFT);					
					}
				}
				else
				{
					setWicketKeeperState();
				}
			}
		}
	}
	
	public void setWicketKeeperState()
	{
		// A new ball contact does not interrupt an appeal.
		if(currentState == WICKET_KEEPER_STATES.APPEAL)
		{
			return;
		}
		Transform ballTransform = BallScript.SharedInstance.getBallTransform();
		// Sets the ball transform's rotation to yaw only, so the ray below runs level along the
		// ball's heading. This change applies to the returned transform itself.
		ballTransform.eulerAngles = new Vector3(0,ballTransform.eulerAngles.y,0);
		Physics.Raycast(BallScript.SharedInstance.getBallTransform().position, ballTransform.forward, out hit,400,layerMask);
		
		// The ball's position in the keeper's local space: x is the sideways offset and y is the
		// height above the keeper's origin.
		relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.getBallTransform().position);

		// A ball 13 or more units above the keeper that hit neither bat, body nor stumps gets a
		// jump catch instead of a zone catch.
		if(relativePosition.y >= 13 && !BallScript.SharedInstance.ishitToStump && !BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_JUMP);
			return;
		}

		if(hit.transform != null)
		{
			ballIsInView = true;

			// The name of the zone collider hit picks the response. A name not listed here leaves
			// the state unchanged.
			switch(hit.transform.name)
			{
			case "WK_OFF_SIDE":
			case "OFF_SIDE":
				setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
				break;
			case "WK_FRONT_SIDE":
			case "FRONT_SIDE":
				// A front-side ball is caught on the side of relativePosition.x: positive x
				// catches right, otherwise left.
				if(relativePosition.x > 0)
				{
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
					print ("The other object is to the right");
				}
				else
				{
					print ("The other object is to the left");
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
				}
				break;
			case "WK_LEG_SIDE":
			case "LEG_SIDE":
				setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
				break;
			case "WK_LONG_OFF_SIDE":
				setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_RIGHT);
				break;
			case "WK_LONG_LEG_SIDE":
				setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
				break;
			}
		}
	}
	
	void catchRight()
	{
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper)
		{
			// Slides toward the ball by 0.8*deltaTime of the remaining gap each frame, using the
			// offset saved by setWicketKeeperState. Only x moves toward the ball; y and z come
			// from the world position.
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x -relativePosition.x, transform.position.y, transform.position.z), Time.deltaTime * 0.8f);
		}
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void catchLeft()
	{
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z), Time.deltaTime * 0.8f);
		}
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}

	void catchJump()
	{
		// The same sideways slide as catchRight, but faster at 1.4*deltaTime per frame.
		transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x -relativePosition.x, transform.position.y, transform.position.z), Time.deltaTime * 1.4f);
		if(!animaton.isPlaying)
		{
			// When the jump clip ends and neither the BallMadUmpire nor the SpeedBall power is
			// active, the high ball is given as a no-ball with ShoulderNoBall set.
			if(!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !InGamecontroller.SharedInstance.use_Power_SpeedBall)
			{
				setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);

				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NO_BALL);
				Umpire.SharedInstance.ShoulderNoBall = true;
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
		}
	}
	
	void rewind()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void diveRight()
	{
		if(!animaton.isPlaying)
		{ 
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	
	}
	
	void diveLeft()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	
	}
	
	public void stumping()
	{
		// The stumps are broken once, when the clip passes 74% of its length. Clearing
		// showStumpAnimation keeps this from repeating.
		if(showStumpAnimation && animaton[animationClip[(int)currentState].name].normalizedTime >= 0.74f)
		{
			showStumpAnimation = false;

			// roll is 0-99. Values 0-40 pick the first stumps animation (41%), 41-70 the second
			// (30%) and 71-99 the third (29%). A right-side stumping plays the LEFT set, and a
			// left-side one the RIGHT set.
			int roll =Random.Range(0,100);
			if(stumpRightSide)
			{
				if(roll <= 40)
				{
				Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_1);

				}
				else
				if(roll <=70)
				{
					Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_2);
				}
				else
				{
					Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_LEFT_3);
				}
			}
			else
			{
				if(roll <= 40)
				{
					Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_1);
					
				}
				else
				if(roll <= 70)
				{
					Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_2);
				}
				else
				{
					Stumps.SharedInstance.play (STUMPS_ANIMATION.STUMPING_RIGHT_3);
				}
			}

			// Not out if the batsman is in his crease or the BatMadUmpire power is on. The
			// BallMadUmpire power overrides both and makes it out.
			if( (InGamecontroller.SharedInstance.use_Power_BatMadUmpire ||BatsmanScript.SharedInstance.insideCrease) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
			{
				isOut = false;
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
			}
			else
			{
				isOut = true;
				BatsmanScript.SharedInstance.isBatsManOut = true;
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
			}


		}
		if(!animaton.isPlaying)
		{
			if(!isOut)
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
			}
			else
			{
				int runs = 0;
				
				// With three or more runs being run, one run is taken back from both the match and
				// batsman totals; RunningRuns 3 subtracts 1. For 0-2, nothing is subtracted.
				switch(BatsmanScript.SharedInstance.RunningRuns)
				{
				case 0:
				case 1:
				case 2:
					runs = 0;
					break;
				default:
					runs = 1;
					break;
				}
				
				InGamecontroller.SharedInstance.CurrentMatchRuns -= runs;
				BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= runs;
				
				// StrikeChange is called unless the batsman is at the keeper's end.
				if(!BatsmanScript.SharedInstance.isBatsmanAtKeeperEnd)
				{
					BatsmanScript.SharedInstance.StrikeChange();
				}
				
				BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
				
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
			}
			isOut = false;
			// Clearing the handler stops stumping from running again; the keeper has no per-frame
			// logic until a new state is set.
			_currentState = null;
		}
	}
	
	void pickAndThrowBall()
	{
		// Runs through the Invoke from PICK_THROWBALL and only sets the ball's throw flag.
		BallScript.SharedInstance.throwBallOnStump = true;
	}
	
	void getReady()
	{
		// Leaves the ready stance for IDLE as soon as the ball is played or fielding starts.
		if(BallScript.SharedInstance.isHitToBat || BallScript.SharedInstance.isHitToBody || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void appeal()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	

}
