using UnityEngine;

/*
 * Class  : BallScript
 * Usage  : The ball, moved by translate along its flight (useTranslate tells which): the delivery from the
 * 			bowler's hand to the bounce point at the cursor, turning after the bounce by the spin, on to the
 * 			batsman and the keeper; the shot once the bat meets it; the throw-in lob to the keeper.
 * 			The pitch runs along z with the batting end at +z.
 */
public class BallScript : MonoBehaviour {

	public Transform BallCursor;
	public GameObject ballPartical_object;
	public int useTranslate					= -1;		// -1 nothing moves it, 0 delivery, 1 shot, 2 throw-in lob

	public bool isHitToBat					= false;
	public bool isHitToBody					= false;
	public bool isBallGrounded				= false;	// Touched the ground since the shot
	public bool ishitToStump				= false;
	public bool isHitToBoundaryLine			= false;
	public bool isBallThrownAtWeeketKeeper	= false;
	public bool isBallAtWicketKeeper		= false;
	public bool throwBallOnStump			= false;

	private float gravity					= 98.1f;		// 1 unit = 0.1 m
	private float speedScale					= 10f / 3.6f;	// units per second for each km/h of the bowling speed
	private float bounciness					= 0.73f;
	private float bounceFriction				= 0.85f;	// Speed kept along the ground at each bounce
	private float rollBounce					= 10f;		// Slower than this down, it rolls
	private float rollFriction				= 100f;
	private float spinTurn					= 3.5f;		// Degrees of turn for each step of spin
	private float hitSpeed					= 480f;		// Off the bat for a PERFECT shot
	private float groundShotDip				= 0.1f;		// Without loft the shot is played into the ground
	private float handOverAngle				= 10f;		// A shot this close to the bowler is his to field
	private int subSteps						= 10;

	private Vector3 velocity;
	private bool bounced;
	private float radius;
	private float lobSpeed					= 1f;		// Part of the throw done per second
	private float lobHeight					= 8f;
	private float lobPos;
	private Vector3 lobStart;
	private SwipeControl swipeControl;

	private static BallScript _instance = null;
	public static BallScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(BallScript)) as BallScript;
			}
			return _instance;
		}
	}

	void Start () {
		BallCursor		=	GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		radius			=	GetComponent<SphereCollider>().radius;
		swipeControl	=	new SwipeControl();
		resetBallVariables();
	}

	void Update () {
		if(BowlerScript.SharedInstance.releaseBall){
			startDelivery();
		}
		// The fielder lets the ball go at the end of his throw.
		if(isBallThrownAtWeeketKeeper && useTranslate != 2 && !isBallAtWicketKeeper){
			lobStart		=	transform.position;
			lobPos			=	0;
			velocity		=	Vector3.zero;
			useTranslate	=	2;
		}

		switch(useTranslate)
		{
		case 0:
			delivery();
			break;
		case 1:
			shot();
			break;
		case 2:
			lob();
			break;
		default:
			// At the keeper with the batsmen in their ground, once the keeper has settled (his catch,
			// a wide or a no-ball called), the delivery is over.
			if(isBallAtWicketKeeper && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY
				&& WicketKeeper.SharedInstance.currentState == WICKET_KEEPER_STATES.IDLE && BatsmanScript.SharedInstance.insideCrease){
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
			}
			break;
		}
	}

	/*
	 * Method : startDelivery()
	 * Usage  : From the bowler's hand to the bounce point at the cursor at the bowling speed
	 */
	private void startDelivery(){
		BowlerScript.SharedInstance.releaseBall	=	false;
		Vector3 hand	=	BowlerScript.SharedInstance.ReleasePositions[InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 1].position;
		Vector3 bounce	=	new Vector3(BallCursor.position.x, radius, BallCursor.position.z);
		Vector3 flat	=	new Vector3(bounce.x - hand.x, 0, bounce.z - hand.z);
		float speed		=	BallIndicatorScript.SharedInstance.GetBowlingspeed() * speedScale;
		float time		=	flat.magnitude / speed;

		transform.position	=	hand;
		velocity			=	flat.normalized * speed;
		velocity.y			=	(bounce.y - hand.y) / time + 0.5f * gravity * time;
		bounced				=	false;
		useTranslate		=	0;
		setRendererON();
	}

	private void delivery(){
		float dt		=	Time.deltaTime / subSteps;
		float batZ		=	BallIndicatorScript.SharedInstance.swipeIndicator.position.z;
		for(int i = 0; i < subSteps && useTranslate == 0; i++){
			// A timed shot meets the ball at the bat; a late one at once.
			if(transform.position.z >= batZ && isShotTimed()){
				hitBall();
				return;
			}
			move(dt);
		}
		faceFlight();
		// Over the keeper's reach: it ends with him all the same.
		if(useTranslate == 0 && transform.position.z > WicketKeeper.SharedInstance.collider.bounds.max.z){
			arriveAtWicketKeeper();
		}
	}

	private bool isShotTimed(){
		SHOT_ACCURACY accuracy	=	BatsmanScript.SharedInstance.shotAccuracy;
		return accuracy != SHOT_ACCURACY.NONE && accuracy != SHOT_ACCURACY.VERY_EARLY && accuracy != SHOT_ACCURACY.VERY_LATE;
	}

	/*
	 * Method : hitBall()
	 * Usage  : Along the swipe, with the power of the timing; the loft is already in the swipe's direction
	 */
	private void hitBall(){
		float power;
		switch(BatsmanScript.SharedInstance.shotAccuracy)
		{
		case SHOT_ACCURACY.PERFECT:
			power	=	1.0f;
			break;
		case SHOT_ACCURACY.GOOD_LEFT:
		case SHOT_ACCURACY.GOOD_RIGHT:
			power	=	0.8f;
			break;
		default:
			power	=	0.6f;
			break;
		}
		Vector3 direction	=	swipeControl.getSwipeDirection();
		if(!InGamecontroller.SharedInstance.isLaftShot){
			direction		=	new Vector3(direction.x, -groundShotDip, direction.z);
		}
		velocity			=	direction.normalized * hitSpeed * power;
		isHitToBat			=	true;
		isBallGrounded		=	false;
		useTranslate		=	1;
		InGamecontroller.SharedInstance.takeRunDecision	=	true;
		InGamecontroller.SharedInstance.toggleRunButton	=	true;
		CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_LOOK_AT_BALL);

		Transform bowler	=	BowlerScript.SharedInstance.transform;
		Vector3 toBowler	=	new Vector3(bowler.position.x - transform.position.x, 0, bowler.position.z - transform.position.z);
		if(Vector3.Angle(new Vector3(velocity.x, 0, velocity.z), toBowler) < handOverAngle){
			BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.FIELDER);
		}else{
			Fielder.fieldingActivated	=	true;
			InGamecontroller.SharedInstance.ActivateNearFielder();
		}
	}

	private void shot(){
		float dt		=	Time.deltaTime / subSteps;
		for(int i = 0; i < subSteps; i++){
			move(dt);
		}
		faceFlight();

		if(Fielder.MoveBowlerTowardBall){
			// Once past the bowler it is the fielders' ball.
			Vector3 bat	=	BallIndicatorScript.SharedInstance.swipeIndicator.position;
			if(Vector3.Distance(bat, transform.position) > Vector3.Distance(bat, BowlerScript.SharedInstance.transform.position) + 30f){
				Fielder.MoveBowlerTowardBall	=	false;
				Fielder.fieldingActivated		=	true;
			}
		}
		if(Fielder.fieldingActivated && !Fielder.ballPick){
			InGamecontroller.SharedInstance.ActivateNearFielder();
		}
	}

	private void lob(){
		lobPos				=	Mathf.Clamp01(lobPos + Time.deltaTime * lobSpeed);
		Vector3 target		=	WicketKeeper.SharedInstance.BallPosition.position;
		transform.position	=	Vector3.Lerp(lobStart, target, lobPos) + Vector3.up * (lobHeight * 4 * lobPos * (1 - lobPos));
		if(lobPos >= 1){
			arriveAtWicketKeeper();
		}
	}

	/*
	 * Method : move()
	 * Usage  : One step of flight under gravity; on the ground it bounces, then rolls to a stop
	 */
	private void move(float dt){
		if(velocity == Vector3.zero && transform.position.y <= radius){
			return;
		}
		transform.position	+=	velocity * dt + Vector3.down * (0.5f * gravity * dt * dt);
		velocity.y			-=	gravity * dt;
		if(transform.position.y <= radius){
			transform.position	=	new Vector3(transform.position.x, radius, transform.position.z);
			if(velocity.y < -rollBounce){
				velocity		=	new Vector3(velocity.x * bounceFriction, -velocity.y * bounciness, velocity.z * bounceFriction);
				if(useTranslate == 0 && !bounced){
					bounced		=	true;
					velocity	=	Quaternion.Euler(0, BallIndicatorScript.SharedInstance.getSpinDirection() * spinTurn, 0) * velocity;
				}
				if(useTranslate == 1){
					isBallGrounded	=	true;
				}
			}else{
				Vector3 ground	=	new Vector3(velocity.x, 0, velocity.z);
				velocity		=	Vector3.MoveTowards(ground, Vector3.zero, rollFriction * dt);
				isBallGrounded	=	isBallGrounded || useTranslate == 1;
			}
		}
	}

	private void faceFlight(){
		if(velocity != Vector3.zero){
			transform.rotation	=	Quaternion.LookRotation(velocity);
		}
	}

	private void arriveAtWicketKeeper(){
		setBallVelocitToZero();
		setRendererOff();
		isBallAtWicketKeeper	=	true;
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "StadiumBoundary"){
			// Four once it has bounced, six on the full.
			if(useTranslate == 1 && !isHitToBoundaryLine){
				isHitToBoundaryLine	=	true;
				setBallVelocitToZero();
				Umpire.SharedInstance.setUmpireDecisionTo(isBallGrounded ? UMPIRE_DECISION.FOUR : UMPIRE_DECISION.SIX);
			}
		}else if(other.GetComponent<Stumps>() != null){
			if(useTranslate == 0 && !isHitToBat){
				hitStumps();
			}
		}else if(other.GetComponent<WicketKeeper>() != null){
			if(useTranslate == 0 || useTranslate == 2){
				arriveAtWicketKeeper();
			}
		}else if(other.GetComponent<BatsmanScript>() != null){
			if(useTranslate == 0 && !isHitToBat){
				isHitToBody	=	true;
			}
		}
	}

	/*
	 * Method : hitStumps()
	 * Usage  : Bowled, as the fielders' appeal decides a catch: not out on a free hit or a no-ball
	 */
	private void hitStumps(){
		ishitToStump	=	true;
		setBallVelocitToZero();
		if(BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER){
			Stumps.SharedInstance.play(Random.Range(0, 2) == 0 ? STUMPS_ANIMATION.SPIN_BALL_1 : STUMPS_ANIMATION.SPIN_BALL_2);
		}else{
			Stumps.SharedInstance.play(Random.Range(0, 2) == 0 ? STUMPS_ANIMATION.FAST_BALL_1 : STUMPS_ANIMATION.FAST_BALL_2);
		}
		InGamecontroller game	=	InGamecontroller.SharedInstance;
		if(((game.isFreeHit || BallIndicatorScript.SharedInstance.isNoBall) && !game.use_Power_BallMadUmpire) || game.use_Power_BatMadUmpire){
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
		}else{
			BatsmanScript.SharedInstance.BatsmanObject.outStatus	=	"Bowled out";
			BatsmanScript.SharedInstance.isBatsManOut			=	true;
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
		}
	}

	public Transform getBallTransform(){
		return transform;
	}

	public void setBallVelocitToZero(){
		velocity			=	Vector3.zero;
		rigidbody.velocity	=	Vector3.zero;
		useTranslate		=	-1;
	}

	public void setRendererON(){
		renderer.enabled	=	true;
	}

	public void setRendererOff(){
		renderer.enabled	=	false;
	}

	public void setNearLobTrajectoryVariables(float speed, float height){
		lobSpeed	=	speed;
		lobHeight	=	height;
	}

	/*
	 * Method : resetBallVariables()
	 * Usage  : A new delivery: the ball back in the bowler's hand, out of sight until it is let go
	 */
	public void resetBallVariables(){
		setBallVelocitToZero();
		isHitToBat					=	false;
		isHitToBody					=	false;
		isBallGrounded				=	false;
		ishitToStump				=	false;
		isHitToBoundaryLine			=	false;
		isBallThrownAtWeeketKeeper	=	false;
		isBallAtWicketKeeper		=	false;
		throwBallOnStump			=	false;
		transform.position			=	BowlerScript.SharedInstance.ReleasePositions[0].position;
		setRendererOff();
	}
}
