/*
 * Moves the non-striker through a small state machine: setCurrentStateTo stores the state, picks
 * the handler that Update calls each frame (only in GAME_STATE.INGAME), sets the run targets and
 * cross-fades that state's clip. Each handler moves him toward his target with MoveTowards and
 * then switches to RUNNER_STAND, which has no handler. atBowlerEnd is set true whenever he is
 * placed, is updated as each run ends, and picks which of RunPositons[2] and [3] the next run
 * leaves from.
 */
using UnityEngine;

/*
 * Class  : Runner
 * Usage  : The non-striker: stands at the bowler's end on the side away from the bowler, backs up as the
 * 			ball is bowled, runs and turns back with the striker.
 */
public class Runner : MonoBehaviour {

	public BATSMAN_STATES currentState;
	public delegate void CurrentState();
	public CurrentState _currentState;

	private float runSpeed					= 60f;
	private float walkSpeed					= 40f;
	private float backUpDistance				= 10f;
	private float backUpSpeed				= 10f;

	private bool atBowlerEnd				= true;
	private Vector3 runFrom;
	private Vector3 runTo;

	private static Runner _instance = null;
	public static Runner SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Runner)) as Runner;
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
	 * Method : StartRunner()
	 * Usage  : At each new ball; at the start of the innings he walks in
	 */
	public void StartRunner(){
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND){
			atBowlerEnd			=	true;
			transform.position	=	InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2);
		}else{
			spawnRunner();
		}
	}

	/*
	 * Method : spawnRunner()
	 * Usage  : At his ground at the bowler's end, on the other side from the bowler's run-up
	 */
	public void spawnRunner(){
		Vector3 ground		=	InGamecontroller.SharedInstance.RunPositons[3].position;
		atBowlerEnd			=	true;
		// The X of RunPositons[3] is kept for a left-side bowler and negated for a right-side one;
		// y and z stay as they are.
		transform.position	=	new Vector3(InGamecontroller.SharedInstance.isLeftSideBowler ? ground.x : -ground.x, ground.y, ground.z);
		faceBatsman();
		setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
	}

	public void setCurrentStateTo(BATSMAN_STATES state){
		currentState	=	state;
		Transform[] ends	=	InGamecontroller.SharedInstance.RunPositons;

		switch(currentState)
		{
		case BATSMAN_STATES.RUNNER_RUNUP:
			_currentState	=	backUp;
			// He backs up along his facing, which spawnRunner points at RunPositons[2], so at
			// backUpSpeed 10 a second the 10-unit move takes about one second.
			runTo			=	transform.position + transform.forward * backUpDistance;
			break;
		case BATSMAN_STATES.RUN:
			_currentState	=	run;
			runFrom			=	atBowlerEnd ? ends[3].position : ends[2].position;
			runTo			=	atBowlerEnd ? ends[2].position : ends[3].position;
			transform.LookAt(runTo);
			break;
		case BATSMAN_STATES.CANCEL_RUN:
			_currentState	=	run;
			// Swaps the ends set by the last RUN, so he turns and heads back to where that run
			// began.
			Vector3 end		=	runTo;
			runTo			=	runFrom;
			runFrom			=	end;
			transform.LookAt(runTo);
			break;
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			_currentState	=	enterGround;
			break;
		default:
			_currentState	=	null;
			break;
		}
		// The clip array is indexed by the state's enum value, so every BATSMAN_STATES value
		// passed here needs an entry in it.
		animation.CrossFade(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name);
	}

	private void faceBatsman(){
		Vector3 batsmanEnd	=	InGamecontroller.SharedInstance.RunPositons[2].position;
		transform.LookAt(new Vector3(batsmanEnd.x, transform.position.y, batsmanEnd.z));
	}

	private void backUp(){
		transform.position	=	Vector3.MoveTowards(transform.position, runTo, backUpSpeed * Time.deltaTime);
		// MoveTowards returns the target itself once it is within one step, so this exact
		// comparison does become true.
		if(transform.position == runTo){
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	private void run(){
		transform.position	=	Vector3.MoveTowards(transform.position, runTo, runSpeed * Time.deltaTime);
		if(transform.position == runTo){
			// His end is taken from where the run finished, so after a cancelled run he is still
			// at the end he started from.
			atBowlerEnd		=	runTo == InGamecontroller.SharedInstance.RunPositons[3].position;
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	private void enterGround(){
		Vector3 ground		=	InGamecontroller.SharedInstance.RunPositons[3].position;
		transform.LookAt(new Vector3(ground.x, transform.position.y, ground.z));
		transform.position	=	Vector3.MoveTowards(transform.position, ground, walkSpeed * Time.deltaTime);
		if(transform.position == ground){
			faceBatsman();
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}
}
