/*
 * Runs one fielder as a state machine. setCurrentStateTo chooses the per-frame delegate and
 * animation speed, then crossfades to the clip whose index equals the state, and Update runs that
 * delegate only while the game state is INGAME. StartFielder resets the fielder to idle. When
 * fielding is active, idle sends a suitably placed fielder toward the ball. A trigger contact with
 * the ball chooses, by the ball's height, either a pick-and-throw to the wicket keeper or a catch.
 * A catch goes to an appeal, which asks the umpire for a decision and triggers the matching
 * effect. The static flags are shared by every fielder, so one fielder picking the ball stops the
 * others.
 */
using UnityEngine;

public class Fielder : MonoBehaviour
{
	public delegate void CurrentState();
	public CurrentState _currentState;
	public FIELDER_STATES currentState;
	
	/// <summary>
	/// Indexed by (int)FIELDER_STATES, so the clip order must follow the enum, with an entry for
	/// each state used.
	/// </summary>
	public AnimationClip[] animationClip;
    /// <summary>
    /// Vector3.zero means "not set yet": StartFielder then takes the fielder's current position as
    /// its home.
    /// </summary>
    public Vector3 IdlePosition = Vector3.zero;

    private Animation animaton;

    public float animationSpeed;
	public float idleAnimationSpeed;
	public float moveAnimationspeed;
	public float throwAnimationSpeed;
	public float walkAnimationSpeed;
	public float walkMovespeed;

	public bool ballIsInView;
    public Transform Bowler;
    public bool activate;
    /// <summary>
    /// Static, so one flag covers all fielders. It lets the fielder tied to a Bowler chase the ball
    /// while general fielding is still off.
    /// </summary>
    public static bool MoveBowlerTowardBall;
    public Transform Swipe;
    public Transform NearPointToBall;
    public Transform Ball;
    public float RunSpeeed;
    public bool ballIsFront;
    public bool NearHighAccuracy;
    
    /// <summary>
    /// Static as well. When cleared, idle fielders keep facing the batsman, and only fielders
    /// without a Bowler react to the ball.
    /// </summary>
    public static bool fieldingActivated = false;
    /// <summary>
    /// Used only by LobTrajectory. At 0.2 per second a lob reaches its target in 5 seconds.
    /// </summary>
    private float speed = 0.2f; 
    public float trajectoryHeight = 10;
    private float lerpPos;
    private Vector3 startPos = Vector3.zero;
    public Transform ballPosition;
    public Vector3 relativePosition;
    /// <summary>
    /// Static. Set by whichever fielder first touches the ball, after which OnTriggerEnter ignores
    /// the ball for all fielders and moveTowardsBall sends them back to idle.
    /// </summary>
    public static bool ballPick;
    public bool followBall;
    
    /// <summary>
    /// The animation must be cached before setCurrentStateTo, which uses it. For a fielder with a
    /// Bowler, the home is copied from the bowler on every call.
    /// </summary>
    public void StartFielder()
    {
        if (Bowler != null)
            IdlePosition = Bowler.transform.position;
        if (animaton == null)
            animaton = gameObject.animation;
        
            if (IdlePosition == Vector3.zero)
            {
                IdlePosition = transform.position;
            }
            else
            {
                transform.position = IdlePosition;
            }
            
            // When a Bowler is assigned, spawnFielder shows the bowler and deactivates this
            // fielder, so its Update stops until something turns it back on.
            spawnFielder();

        setCurrentStateTo(FIELDER_STATES.IDLE);

        ballPick = false;
        
        activate = false;
        ballIsFront = false;
        transform.GetComponent<CharacterController>().enabled = true;
    }
    
	void Update() 
	{
        if (_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
        {
            _currentState();
        }
	}
	
	public void setCurrentStateTo(FIELDER_STATES state)
	{
		currentState = state;
		
		switch(currentState)
		{
		case FIELDER_STATES.IDLE:
			_currentState = idle;
			animationSpeed = idleAnimationSpeed;
            ballPosition.renderer.enabled = false;
            followBall = false;
			break;
			
		case FIELDER_STATES.MOVE_TOWARDS_BALL:
            transform.LookAt(Ball);
            // Keeps only the turn around the vertical axis, so the fielder stays upright when the
            // ball is above or below it. The same pattern is used elsewhere in this class.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
			_currentState = moveTowardsBall;
			animationSpeed = moveAnimationspeed;
			ballIsInView = true;
            // Random.Range with ints leaves out its maximum, so the normal speed is 40 to 54; with
            // the vampire batsman power it is a fixed 25.
            RunSpeeed = InGamecontroller.SharedInstance.use_Power_VampireBatsMan ? 25 : Random.Range(40, 55);
			break;
			
		case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER:
			animationSpeed = throwAnimationSpeed;
            _currentState = PickAndThrowBallTowardsWicketKeeper;
            WicketKeeper.SharedInstance.fielder = transform;
            activate = false;
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
            break;
		case FIELDER_STATES.WALK:
			_currentState = walk;
			animationSpeed = walkAnimationSpeed;
			break;
		case FIELDER_STATES.CATCH_MID:
		case FIELDER_STATES.CATCH_JUMP:
        case FIELDER_STATES.CATCH_BOWLER:
			_currentState = catched;
			animationSpeed = 1.5f;
            // A jump catch keeps the in-hand ball marker hidden; the other two catches show it.
            if (currentState != FIELDER_STATES.CATCH_JUMP)
                ballPosition.renderer.enabled = true;
            transform.LookAt(BatsmanScript.SharedInstance.transform);
			BallScript.SharedInstance.setBallVelocitToZero();
			break;
		case FIELDER_STATES.APPEAL:
			_currentState = appeal;
			animationSpeed = 1.5f;
			transform.LookAt(Umpire.SharedInstance.transform);
            // Polls every 0.1 seconds from now until the appeal clip is far enough along;
            // EffectDelayWait then cancels itself.
            InvokeRepeating("EffectDelayWait", 0, 0.1f);
			break;
        case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR:
            animationSpeed = throwAnimationSpeed;
            _currentState = PickAndThrowBallTowardsWicketKeeper;
            WicketKeeper.SharedInstance.fielder = transform;
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
            activate = false;
            break;

		}
		// The speed is set before the crossfade so the new clip starts at its state's rate.
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade(animationClip[(int)state].name);
	}
	
    private void spawnFielder()
    {
        transform.position = IdlePosition;
        ballPick = false;
        ballIsInView = false;
        activate = false;
        fieldingActivated = false;
        followBall = false;
        // Detached from the fielder so it can be placed anywhere as the intercept target, then
        // reset to the fielder's spot.
        NearPointToBall.parent = null;
        NearPointToBall.position = transform.position;
        MoveBowlerTowardBall = false;
        NearHighAccuracy = false;
        if (Bowler != null)
        {
            Bowler.gameObject.SetActive(true);
            transform.gameObject.SetActive(false);
        }
        ballPosition.renderer.enabled = false;
        transform.LookAt(BatsmanScript.SharedInstance.transform);
    }
    
	private void idle()
	{

        if (fieldingActivated == false)
        {
            transform.LookAt(BatsmanScript.SharedInstance.transform);
        }
        else
        {
            transform.LookAt(Ball);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
        }

        // Uses the ball's position in the fielder's local space. Because the fielder only turns
        // about the vertical axis, y is the ball's height above the fielder, and later tests read
        // it that way.
        relativePosition = transform.InverseTransformPoint(Ball.transform.position);

        // Only fielders without a Bowler react here, and only while the ball is at most 30 above
        // them and nobody has picked it.
        if ((fieldingActivated) && (ballPick == false) && (Bowler == null) && (relativePosition.y <= 30))
        {
            
            Vector3 ballPath = new Vector3(Swipe.position.x, 0, Swipe.position.z) - new Vector3(Ball.position.x, 0, Ball.position.z);
            // Compares, on the ground plane, the direction from the ball to Swipe with the way the
            // fielder faces. Within 22 degrees it commits. activate then stays set, so later
            // frames skip the angle test.
            if (Vector3.Angle(ballPath, transform.forward) < 22 || activate)
            {
                ballPath = new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z);
                ballPath.Normalize();
                // The intercept lies beyond the ball on the line from Swipe through the ball, at
                // the fielder's distance from the ball divided by 1.4. With the ball 70 away, the
                // point is 50 past the ball.
                NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + ballPath * (Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z), transform.position) / 1.4f);
                NearPointToBall.LookAt(Ball.transform);

                activate = true;

                // Decides, before the state change, whether the run goes to the intercept point or
                // straight at the ball.
                setFielderDifficultyModeAccuracy();

                setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
            }
        }
        else if (MoveBowlerTowardBall && Bowler!=null)
        {
            followBall = true;
            setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
        }
	}

    /// <summary>
    /// Chance of aiming at the intercept point. The first table applies when the player is not
    /// batting: 80, 90 and 90 percent. The second applies while the player bats: 10, 40 and 80
    /// percent. Random.Range(0, 100) gives 0 to 99, so "&lt; 80" is an 80 percent chance. Other
    /// difficulty values leave NearHighAccuracy as it was, which spawnFielder sets false.
    /// </summary>
    private void setFielderDifficultyModeAccuracy()
    {
        if (!InGamecontroller.SharedInstance.isPlayerBatting)
        {
            switch (PlayerPrefs.GetInt("DifficultyIndex"))
            {
                case (int)DIFFICULT_LEVELS.SEMI_PRO:
                    NearHighAccuracy = Random.Range(0, 100) < 80 ? true : false;
                    break;
                case (int)DIFFICULT_LEVELS.PRO:
                    NearHighAccuracy = Random.Range(0, 100) < 90 ? true : false;
                    break;
                case (int)DIFFICULT_LEVELS.HALL_OF_FAME:
                    NearHighAccuracy = Random.Range(0, 100) < 90 ? true : false;
                    break;
            }
        }
        else
        {
            switch (PlayerPrefs.GetInt("DifficultyIndex"))
            {
                case (int)DIFFICULT_LEVELS.SEMI_PRO:
                    NearHighAccuracy = Random.Range(0, 100) < 10 ? true : false;
                    break;
                case (int)DIFFICULT_LEVELS.PRO:
                    NearHighAccuracy = Random.Range(0, 100) < 40 ? true : false;
                    break;
                case (int)DIFFICULT_LEVELS.HALL_OF_FAME:
                    NearHighAccuracy = Random.Range(0, 100) < 80 ? true : false;
                    break;

            }
        }
        followBall = !NearHighAccuracy;
    }

	/// <summary>
	/// Waits for the catch clip to finish before appealing.
	/// </summary>
	private void catched()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.APPEAL);
		}
	}
	
	/// <summary>
	/// Returns to idle first, then uses the same three-way test as EffectDelayWait. Not out is the
	/// result when the ball missed the bat or it is a free hit, without the ball-side umpire power,
	/// or whenever the bat-side power is on. Out is the result otherwise, unless it is a no-ball.
	/// </summary>
	private void appeal()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);

            if ((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
            {
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
			}
            else if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
            {	
                BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Caught out";
                // On a catch, runs taken during the delivery are taken back from both the match
                // total and the batsman's total.
                InGamecontroller.SharedInstance.CurrentMatchRuns = InGamecontroller.SharedInstance.CurrentMatchRuns - BatsmanScript.SharedInstance.RunningRuns;
                BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
                BatsmanScript.SharedInstance.isBatsManOut = true;
                
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
			}
            else // for No_Ball
            {
                
					Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
        }
	}

    /// <summary>
    /// Starts once the current clip passes 31.9 percent. The effect matches the decision appeal
    /// gives later: not out, out, or free hit in the no-ball case.
    /// </summary>
    private void EffectDelayWait()
    {
        if (animaton[animationClip[(int)currentState].name].normalizedTime >= 0.319f)
        {
            if ((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
            }
            else if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
            }
            else
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
            }
            CancelInvoke("EffectDelayWait");
        }
    }

	private void walk()
	{
        transform.LookAt(Ball);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
		
		// Walks along the ground toward the ball. MoveTowards stops at the target instead of
		// passing it.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(Ball.position.x, 0, Ball.position.z), 
			walkMovespeed * Time.deltaTime);
	}
	
    /// <summary>
    /// startPos at Vector3.zero means a lob has not begun. The method does not reset startPos, so
    /// later calls carry on from the first start. Each call moves lerpPos forward by speed times
    /// the frame time, clamped to 1, and the object is kept at height 0.
    /// </summary>
    public void LobTrajectory(Transform objectTrans, Transform target)
    {
       
        if (startPos == Vector3.zero)
        {
            startPos = objectTrans.position;
            lerpPos = 0;
        }

        lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0, 1);

        objectTrans.position = Vector3.Lerp(startPos, target.position, lerpPos);

        objectTrans.position = new Vector3(objectTrans.position.x, 0, objectTrans.position.z);
    }
    
    /// <summary>
    /// Runs toward the ball only while nobody holds it. A plain fielder must be activated with
    /// fielding on; the bowler-linked fielder needs MoveBowlerTowardBall set and fielding off. Any
    /// other case returns to idle.
    /// </summary>
    private void moveTowardsBall()
    {
        if (ballPick == false)
        {
            if ((!MoveBowlerTowardBall && Bowler == null && activate && fieldingActivated) || (MoveBowlerTowardBall && Bowler != null && fieldingActivated == false))
            {
                if (followBall == false)
                {
                    Vector3 diff = new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z);
                    diff.Normalize();
                    // The intercept point is worked out again every frame, so it tracks the ball
                    // as the gap closes, using the same formula as idle.
                    NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + diff * (Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z), transform.position) / 1.4f);

                    transform.LookAt(Ball);
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(NearPointToBall.position.x, 0, NearPointToBall.position.z), RunSpeeed * Time.deltaTime);
                }
                else
                {
                    transform.LookAt(Ball);
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(Ball.position.x, 0, Ball.position.z), RunSpeeed * Time.deltaTime);
                }
            
            }
            else
                setCurrentStateTo(FIELDER_STATES.IDLE);
        }
        else
            setCurrentStateTo(FIELDER_STATES.IDLE);
	}
	
	private void PickAndThrowBallTowardsWicketKeeper()
	{
		// Cleared every frame of the throw so the bowler-linked fielder does not start chasing
		// again.
		MoveBowlerTowardBall = false;
        transform.LookAt(WicketKeeper.SharedInstance.transform);

        // The ball is released at 60.8 percent of the throw clip and shown in hand from 36.3
        // percent. The thrown flag makes the release happen only once and keeps the ball out of the
        // hand after it.
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[animationClip[(int)currentState].name].normalizedTime >= 0.608f)
        {
            ballPosition.renderer.enabled = false;
            // The ball moves to the hand marker before BallScript shows it, so it appears at the
            // release point.
            Ball.position = ballPosition.position;
            transform.LookAt(WicketKeeper.SharedInstance.transform);
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = transform;
            BallScript.SharedInstance.setRendererON();
        }
        else if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[animationClip[(int)currentState].name].normalizedTime >= 0.363f)
        {
            ballPosition.renderer.enabled = true;
        }

		// When the throw clip ends the fielder goes idle; the ball is no longer its job.
		if(!animaton.isPlaying)
        {
			setCurrentStateTo(FIELDER_STATES.IDLE);
        }
	}
	
	
	/// <summary>
	/// Ignores all contact once the batsman is out, the ball has been thrown to the keeper, any
	/// fielder holds the ball, or the vampire batsman power is on.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
        if ((BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut) || (BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper) || ballPick || InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
            return;

        if (other.tag == "Ball" && !BallScript.SharedInstance.isHitToBoundaryLine)
        {
            BallScript.SharedInstance.ballPartical_object = null;
            InGamecontroller.SharedInstance.AIRunDecision = false;
            BallScript.SharedInstance.setRendererOff();
            BallScript.SharedInstance.setBallVelocitToZero();
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
            // Picking stops and hides the ball and sets the shared flag before the height test
            // chooses what to do.
            ballPick = true;
            
            relativePosition = transform.InverseTransformPoint(Ball.transform.position);

            // The height above the fielder picks the action. Below 3, or a grounded ball, means a
            // throw. From 5 to 9 it is a bowler catch. A height of 4, or one from just over 9 up
            // to 13, is a mid catch. Up to 25 it is a jump catch.
            if (relativePosition.y < 3 || BallScript.SharedInstance.isBallGrounded)
            {
                // A ball within 120 of the keeper gets the near throw state with lob values (1.8,
                // 3); farther balls get (1, 8).
                if (Vector3.Distance(Ball.transform.position, WicketKeeper.SharedInstance.transform.position) <= 120)
                {
                    BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                    setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
                }
                else
                {
                    BallScript.SharedInstance.setNearLobTrajectoryVariables(1, 8);
                    setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
                }
            }
            else if (relativePosition.y >= 5 && relativePosition.y <= 9)
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
            }
            else if (relativePosition.y <= 13)
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_MID);
            }
            else if (relativePosition.y <= 25 )
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_JUMP);
            }
        }
        else if (other.tag == "StadiumBoundary")
        {
            // Reaching the boundary stops the chase. Clearing activate makes the fielder pass the
            // 22-degree test again before it runs once more.
            setCurrentStateTo(FIELDER_STATES.IDLE);
            activate = false;
        }
	}

    private void OnCollisionEnter(Collision collision)
    {
        // The same boundary handling for non-trigger collisions.
        if (collision.transform.tag == "StadiumBoundary")
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
            activate = false;
        }
    }
}
