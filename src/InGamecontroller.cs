using UnityEngine;
using System.Collections;

/*
 * Class  : InGamecontroller
 * Usage  : This class controls the various states of game play. 
 * 			Each game play state is an instance of delegate type current state.
 */
public class InGamecontroller : MonoBehaviour {

	public INGAME_STATES currentState;
	public delegate void CurrentState();
	
	public bool isPlayerBatting 			= false;	// False-player is Bowling player and opponent-Batting
	public bool takeRunDecision 			= false;	// Tells whether batsman can take run or not
	public bool isLaftShot 					= false;
	public bool isLeftSideBowler			= true;

	public ArrayList BallsTypeList  		= new ArrayList();
	public ArrayList WicketSequenceList  	= new ArrayList(); // 0 for normal and 1 for wicket.

	public bool isBowlingOnly				= false;
	public bool isBattingOnly				= false;
	public bool isBattingBowling			= true;

	public bool isFreeHit 					= false;
	public bool isResetFreeHitFlag 			= false;
	
	public bool showSideSelectionBtn		= false;
	private bool isEnableFieldingSelection	= false;

	private int		FielderIndexPrev		= -1;

	public Transform 	playerBatsMan_RH;
	public Transform 	OpponentBatsMan_RH;
	
	public Transform[]	RunPositons;
	public AnimationClip[] BatsmanAnimationClips;
	public CurrentState _currentState;

	// Material and texture var
	public Material playerMaterial, playerPropsMaterial,opponentMaterial,opponentPropsMaterial;
	public Material RunnerMaterial, RunnerPropsMaterial;
	public Material fielderMaterial, FielderPropsMaterial;
	// End of var
	public Transform stumps;
	
	public Transform ExitPosition;
	public Transform BatsManEnterPosition;
	public Transform RunnerEnterPosition;

	private GameObject TossUmpireObject;
	private GameObject TossPlayerCaptain;
	private GameObject TossOpponentCaptain;
	
	public Transform[] 	FieldingPositions;	// 0 - 9 RHbatman 10 - 18 for LHbatsman index 9 is next to stumps
	
	private string[] FieldingType = 		{"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3",
											 "Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3"};

	private string[] CountryNames 			= 	{"IND", "PAK", "SA","WI","AUS","ENG","NZ","SL"};

	public bool showBowlingTutorial 		= 	false;
	public bool showBattingtutorial 		= 	false;
	public bool showPlayerSelectScreenAtStart=	false;
	
	public bool use_Power_SpringBat 		= 	false;
	public bool use_Power_VampireBatsMan 	= 	false;
	public bool use_Power_BatMadUmpire 		= 	false;
	public bool use_Power_JumpToSemiFinal	= 	false;
	
	public bool use_Power_FireBall			= 	false;
	public bool use_Power_SpeedBall			= 	false;
	public bool use_Power_BallMadUmpire 	= 	false;

	public int Xpos,Ypos;
	public float totalGoodBalls				= 	0f;
	
	public int TotalOversToPlay				= 	0;
	public int NoOfBallsThrown				= 	0;		// Track the Number of Balls actual bowled for over
	public int goodBallCnt 					= 	0;		// goodBalls per over
    public int NoOfOversDone				= 	0;
	public int TotalGameExtras				= 	0;		// No-Balls and wideBall
	public int OverExtras 					= 	0;		// No-Balls and Wide-Ball
	public int WicketCount					= 	0;
	public int TargetRuns 					= 	0;
	public int THE_DESOLATOR_overWicketCount = 0;		// pick over wicket*******
	public int THE_WRECKING_BALL_overWicketCount = 0;	// pick 3 wicket****
	public int HatrickCount					= 	0;		// for batsman is 2 for bowler 3
	public int TournamentWicketCount		= 	0;		// Track the wickets picked in tournament play for MASTER_OF_THE_BALL achievement
	public int TotalWicketCount				= 	0;		// Total Wicket for different achievements
	public int HatrickMaidenOvers			= 	0;		// consecutive maiden overs
	public int TotalWicketsforPlay 			= 	0;
	
	public int no_oldMatchRuns;
	public int no_oldMatchRunsfiveWickets;
	public int no_oldMatchRunsTenWickets;
	
	// For batsmen only match setup
	public float RunRate 					= 	0.0f;
	public int PlayerTeamRuns				= 	0;
	public int OpponentTeamRuns				= 	0;
	public int CurrentMatchRuns				=	0;
	public int RunsAtStartOfOver			= 	0;		// To update maiden overs only or wickets
	public int Achievement_RunsAtStartOfOver_20	= 0;	// <--** for batsman achievement BALL_BLASTER
	public int Achievement_RunsAtStartOfOver_30	= 0;	// <--** for batsman achievement GOLDEN_OVER_BAT
	public float NoOfBalls = 0.0f;		// Balls for display
	
	// Variables for Batsmen Achievements
	public int sixHitCount_POWER_HITTER 	=	0;		// if over completed condition reset to 0
	public int sixHitCount_ThunderBlade 	= 	0;
	public int fourHitCount_serialHitter	=	0;		// if over completed condition reset to 0
	public int fourHitCount_BoundaryBlaster	=	0;

	public bool Check_RAISE_TO_BAT;
	public bool Check_QUICK_HITTER;
	public bool Check_RUN_MACHINE;
	public bool Check_MASTER_BLASTER;
	public bool Check_BATSMEN_DILEMMA;
	public bool Check_BATSMEN_NIGHTMARE;
	public bool Check_BALL_BLASTER;
	public bool Check_GOLDEN_OVER_BAT;

	// Local variables for display only
	private int runsRequireToWin			=	0;
	private int ballsRemaining				=	0;
	private float ReqRunRate				=	0.0f;

	public bool inningChange				=	false;
	public bool MatchEnd					= 	false;
	public int CurrentCoinsEarned			= 	0;
	public bool isPlayerTeamWin				= 	false;
	public bool isMatchDraw					= 	false;
	
    // To make sure no coroutines run when someother coroutine is already running
    public bool stopCoroutine 				= false;
	public Fielder[] Fielders;				// Holds all the fielding scripts to activate them.
	public int FieldingIndex				= 	0;
	public bool isDisplayHud				=	false;
	
	// Specifically used for changing UI
	public int tempw,tempx,tempy,temph;
	public bool showRunRate					=	false;
	public bool showLaftButton				=	false;
	private float runRateOffset				=	0.0f;
	private float runrateplatemovement		=	32f;
	
	public bool isSelectPowerUp				=	false;
	public bool moveDown					=	false;
	public int x							=	0;
	public int y							=	0;
	
	private bool playerWinToss				= 	false;
	private bool opponentSelectToBat 		= 	false;

	// Varaible to check whether AI Batsman can take runs or not, Yes:1;No:0
	public bool AIRunDecision 		=	false;
	public bool toggleRunButton		=	true;
    // *************************singleton Implementation**************************************
    
	// Access instance through this propert
	private static InGamecontroller _instance = null;
	public static InGamecontroller SharedInstance {
		get {
			if (_instance == null) {
				// The lookup is cached. Several state entries clear _instance so that the next
				// access searches the scene again.
				_instance = FindObjectOfType (typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}
	// *************************Singleton ENDS************************************************
	
	// Use this for initialization
	void Start () {	
		// The static from an earlier scene load is cleared so that the first access finds this
		// scene's controller.
		_instance = null;
		isBowlingOnly			= PlayerPrefs.GetInt("isBowlingOnly") == 0? false :true;
		isBattingOnly			= PlayerPrefs.GetInt("isBattingOnly") == 0? false :true;
		isBattingBowling		= PlayerPrefs.GetInt("isBattingBowling") == 0? false :true;

		isDisplayHud 			= false;
		// Instantiate the stadium as per the game ground selected		
		Instantiate(Resources.Load("Prefabs/Stadium/"+GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt("GroundIndex")]));
		
		NoOfBallsThrown			= 0;							// Total Balls used for each over
						
		loadFieldingPositions ();
		loadFielderScripts ();
		
		
		// A value of 0 means the tutorial has not been seen yet. Viewing it writes -1.
		showBowlingTutorial		= PlayerPrefs.GetInt("showBowlingTutorial") == 0? true :false;
		showBattingtutorial		= PlayerPrefs.GetInt("showBattingtutorial") == 0? true :false;
		
		if(PlayerPrefs.GetInt("GroundIndex") == 0)
		{
			RenderSettings.skybox	=	Resources.Load("SkyBox/Sunny3 Skybox") as Material;
		}
		else
		{
			RenderSettings.skybox	=	Resources.Load("SkyBox/StarryNight Skybox") as Material;
		}
		
		// display the ground as camera pans to the pitch
		setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);

		if(GameManager.SharedInstance.isPlayingTournament){
				TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
		}
		TotalWicketCount		= PlayerPrefs.GetInt("TotalWicketCount");
		no_oldMatchRuns			= PlayerPrefs.GetInt("no_oldMatchRuns");
		no_oldMatchRunsfiveWickets = PlayerPrefs.GetInt("no_oldMatchRunsfiveWickets");
		no_oldMatchRunsTenWickets = PlayerPrefs.GetInt("no_oldMatchRunsTenWickets");

		GameManager.SharedInstance.isLoading = false;
		
		resetGameStartVariables();
		MatchEnd				= 	false;
		// These are read a second time after resetGameStartVariables, but nothing in between
		// changes them.
		showBowlingTutorial		= PlayerPrefs.GetInt("showBowlingTutorial") == 0? true :false;
		showBattingtutorial		= PlayerPrefs.GetInt("showBattingtutorial") == 0? true :false;
	}

	public void resetGameStartVariables(){
				
		// Game Play variables
		BowlerScript.SharedInstance.BowlerObject 	= null;
		BatsmanScript.SharedInstance.BatsmanObject	= null;			
		BatsmanScript.SharedInstance.RunnerObject 	= null;
		BatsmanScript.SharedInstance.isBatsManOut 	= false;				
		NoOfOversDone 							= 0;
		TotalGameExtras							= 0;		// No-Balls and wideBall
		WicketCount								= 0;
		RunRate 								= 	0.0f;
		NoOfBallsThrown							= 0;
		goodBallCnt								= 0;
		OverExtras								= 0;		// No-Balls and Wide-Ball
		
		// Achievement variable resets
		Check_RAISE_TO_BAT						=	true;
		Check_QUICK_HITTER						=	true;
		Check_RUN_MACHINE						=	true;
		Check_MASTER_BLASTER					= 	true;
		THE_DESOLATOR_overWicketCount			=	0;
		THE_WRECKING_BALL_overWicketCount		=	0;
		sixHitCount_POWER_HITTER 				= 	0;
		sixHitCount_ThunderBlade 				= 	0;
		fourHitCount_serialHitter				= 	0;
		fourHitCount_BoundaryBlaster 			= 	0;

		HatrickCount							= 	0;
		TargetRuns 								= 	0;
		CurrentMatchRuns                     	=	0;

		BallsTypeList.Clear();									// To show fours or sixes
		WicketSequenceList.Clear();

		// Assigningt the Gameplay parameters for Score Card
		GameManager.SharedInstance.isMatchDraw = isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly = isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling = isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns = TargetRuns;
		GameManager.SharedInstance.NoOfBalls = NoOfBalls;
		GameManager.SharedInstance.no_oldMatchRuns = no_oldMatchRuns;
		showPlayerSelectScreenAtStart = true;
	}
	/*
	 * Method : loadFieldingPositions()
	 * Usage : Gets all the 20 fielding Points attached to the ground
	 */
	private void loadFieldingPositions(){
		
		FieldingPositions			= new Transform[20];
		for(int i = 0; i < FieldingPositions.Length; i++)
        {
            // Positions are found by name, "Fielding - Type1" to "Type20". A missing one makes
            // .transform throw.
            FieldingPositions[i]	=	GameObject.Find("Fielding - Type"+(i+1)).transform;
        }
	}
	/*
	 * Method : loadFielderScripts()
	 * Usage : ActivatedFielder initially goes for the is Fielder attached at 0th index in his array
	 */
	private void loadFielderScripts(){
		
		// The number and order of fielders come from the tagged objects in the scene.
		// spawnFielders hands out each position's children in this same order.
		GameObject[] go = GameObject.FindGameObjectsWithTag("Fielder_Body");
		
		FieldingIndex			= 	0;
        Fielders				= 	new Fielder[go.Length];

		for (int i = 0; i < go.Length; i++) {
            Fielders[i]			= 	go[i].transform.GetComponent<Fielder>();
        }
		
		go						= 	null;
	}
	
	private void Init()
    {
        isPlayerBatting			= PlayerPrefs.GetInt("isPlayerBatting") == 0? false :true;
        TotalOversToPlay		= PlayerPrefs.GetInt("TotalOversToPlay");
		TotalWicketsforPlay		= PlayerPrefs.GetInt("TotalWicketsforPlay");
    }

	/*
	 * Method : setTeamTextures()
	 * Usage : Set the texture for propper team
	 */
	private void setTeamTextures(){
		
		Init();
		playerMaterial.mainTexture			= Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex])  as Texture2D;
		playerPropsMaterial.mainTexture		= Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		
		opponentMaterial.mainTexture		= Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;
		opponentPropsMaterial.mainTexture	= Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;
		
		fielderMaterial.mainTexture			= isPlayerBatting ? opponentMaterial.mainTexture:playerMaterial.mainTexture;
		FielderPropsMaterial.mainTexture	= isPlayerBatting ? opponentPropsMaterial.mainTexture:playerPropsMaterial.mainTexture;
		
		RunnerMaterial.mainTexture			= isPlayerBatting ? playerMaterial.mainTexture:opponentMaterial.mainTexture;
		RunnerPropsMaterial.mainTexture		= isPlayerBatting ? playerPropsMaterial.mainTexture:opponentPropsMaterial.mainTexture;

	}
	/*
	 * Method : setOverDetails()
	 * Usage : Asserts the total wickets picked, bowler details and game achievements.
	 */
	void setOverDetails(){
		
		OverExtras = 0;
		goodBallCnt = 0;
		checkForAchievement ();
		
		// The bowler's figure is rebuilt from the runs he had at the start of the over plus the
		// runs scored since. Calling this more than once per ball is therefore harmless.
		BowlerScript.SharedInstance.BowlerObject.BowlerRuns = BowlerScript.SharedInstance.bowlerRunsAtStartOfOver + (CurrentMatchRuns - RunsAtStartOfOver);

		// BallsTypeList holds every delivery of the current over, extras included. It is rescanned
		// from the start on each call, so OverExtras and goodBallCnt are recounted, not added to.
		for (int i = 0; i < BallsTypeList.Count; i++) {
			
			if(BallsTypeList[i].Equals(BALL_TYPE.NO_BALL) || BallsTypeList[i].Equals(BALL_TYPE.WIDE_BALL)){
				OverExtras++;
			}else{
				goodBallCnt++;
				BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = goodBallCnt;
				
				// An over closes on the sixth legal ball. No-balls and wides only add to
				// OverExtras and do not count toward the six. Inside BOWLER_RETURN_BACK the over
				// is not closed here, so a state change later in the same ball cannot count the
				// same over twice.
				if(goodBallCnt == 6 && currentState != INGAME_STATES.BOWLER_RETURN_BACK){ // 8-May-2103 : for cases when wicket is taken after maiden an additional maiden is increased
					NoOfOversDone ++;
					// These lists are cleared inside the loop that walks BallsTypeList. That is
					// why the loop only ends once its Count drops to zero.
					BallsTypeList.Clear();			// empty the over balls for new Over
					WicketSequenceList.Clear();
					NoOfBallsThrown = 0;			// Reset all balls for new over
					goodBallCnt			=	0;		// Reset good balls count
					GameManager.SharedInstance.OverChange = true;
						
					// A maiden is an over in which the match total did not change between the
					// over's start and its sixth legal ball.
					if(RunsAtStartOfOver == CurrentMatchRuns){
						BowlerScript.SharedInstance.BowlerObject.Maidens++;
						
						if(isPlayerBatting == false){							// update maidens for player bowling only
							
							// HatrickMaidenOvers counts consecutive maidens bowled by the player.
							// It is reset to 0 by the first over that gives away runs.
							HatrickMaidenOvers ++;
							if(HatrickMaidenOvers == 1) {
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BALL);	
								// HatrickCount is still the value checkForHatrick set earlier in
								// this call. It is cleared just after, so GOLDEN_OVER_BALL only
								// sees a hat-trick taken in the over that just closed.
								if(HatrickCount >= 1) {
									Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BALL);							
								}
							}
																					
							if(HatrickMaidenOvers == 2){
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_BOWL_NATOR);	
							}
							if(HatrickMaidenOvers == 3){
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.DOT_KING);	
							}

						}
					}else{
						HatrickMaidenOvers	=	0;		// Reset consecutive Maiden overs
					}
					
					HatrickCount = 0;					// Reset Hatrick Count
	
					BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = 0; // Reset good balls count
					
					BowlerScript.SharedInstance.BowlerObject.OverCount ++;
					// A bowler who reaches the per-bowler over limit is marked unavailable, so the
					// next bowler select screen cannot offer him again.
					if(BowlerScript.SharedInstance.BowlerObject.OverCount == GameManager.SharedInstance.OverLimit)
					{// Disable the present bowler after all his overs are completed and selects next bowler when pitch is shown.
						BowlerScript.SharedInstance.BowlerObject.isBowlerAvailable = false;
					}
					BatsmanScript.SharedInstance.isStrikeChanged =	true;
					// The bowler select screen opens only while the innings still has overs,
					// wickets and a batsman at the crease. Otherwise CheckGameStatus below ends
					// the innings or the match.
					if(NoOfOversDone < TotalOversToPlay && WicketCount < TotalWicketsforPlay && BatsmanScript.SharedInstance.isBatsManOut == false){ // 8-May-2013 : After Last over is done stop this function from being called
						// Start the Bowler select screen for the next over
						GameManager.SharedInstance.selectBowler = true;
						// GameManager's coroutines are stopped before the state change, so that no
						// delayed state change from the last ball can override the bowler select
						// screen.
						GameManager.SharedInstance.stopAllCoroutine = true;
						GameManager.SharedInstance.StopAllCoroutines();
		                GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
		                setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
					}
						
					// check to avoid coroutine conflit	
					if(currentState != INGAME_STATES.INNING_END) // 8-May-2013 : After inningchange the next bowler should receive maiden overs.
                        CheckGameStatus();
				}
			}
		}

		// Total distance covered for each over
		// A closed over leaves no good balls in the open one, but its balls still count.
		if(goodBallCnt > 0 || NoOfOversDone > 0){
			// Over count is whole overs times six plus the good balls of the open over. Example: 3
			// overs done and 4 good balls gives 22 balls.
			totalGoodBalls		=  (6 * NoOfOversDone) + goodBallCnt;
			// CurrentMatchRuns is an int but totalGoodBalls is a float, so this is float division.
			// Example: 33 runs off 22 balls gives 33 / 22 * 6 = 9.0 runs per over.
			RunRate				= CurrentMatchRuns / totalGoodBalls * 6;
		}

		// NoOfBalls shows on the result popup and is copied to GameManager at match end.
		NoOfBalls = totalGoodBalls;
	}
	/*
	 * Method : checkForHatrick()
	 * Usage  : To check if Hatrick wicket is taken in the last 3 balls of last over
	 */
	private void checkForHatrick(){
		
		// Counts the run of consecutive wickets at the end of the over. Any non-wicket entry
		// resets the run to 0.
		int wicketStreak = 0;
		// WicketSequenceList gets a 0 for each delivery when bowling starts. The foreach casts
		// each entry to int, so every entry added must be an int.
		foreach(int i in WicketSequenceList){
			if(i == 1){
				wicketStreak ++;
			}else{
				wicketStreak = 0;
			}
		}
		// Integer division turns that run into whole hat-tricks. Example: a run of 3 gives 1, a
		// run of 5 gives 1, and a run of 6 gives 2. A run of 2 gives 0.
		HatrickCount = wicketStreak / 3;
	}
	/*
	 * Method : updateTournamentWicketCount()
	 * Usage  : At the end of match updates the wicket count for MASTER_OF_THE_BALL
	 */
	public void updateTournamentWicketCount(){
		// Adds one wicket per call, not per match. The caller decides how often this runs.
		if(GameManager.SharedInstance.isPlayingTournament && isPlayerBatting == false){
				TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
				TournamentWicketCount ++;
				PlayerPrefs.SetInt("TournamentWicketCount",TournamentWicketCount);
		}
		
	}

	/*
	 * Method : updateTotalWicketCount()
	 * Usage  : At the end of match updates the wicket count for different Achievements
	 */
	public void updateTotalWicketCount(){
		// Reads the stored total again before adding, so the PlayerPrefs value stays the source of
		// truth even if the field is stale.
		if(isPlayerBatting == false){
				TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
				TotalWicketCount ++;
				PlayerPrefs.SetInt("TotalWicketCount",TotalWicketCount);
		}
	}
	/*
	 * Method : checkForAchievement()
	 * Usage  : Checks for the achievements for batting and fielding
	 */
	private void checkForAchievement(){

		
		if(isPlayerBatting){ // if pplayer is batting, calculate for batsman achievements
			if( fourHitCount_serialHitter >= 3) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
				fourHitCount_serialHitter = 0;						// Reset after Unlocking
			}
			
			if( fourHitCount_BoundaryBlaster >= 6) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BOUNDARY_BLASTER);
				fourHitCount_BoundaryBlaster = 0;					// Reset after Unlocking
			}

			if( sixHitCount_POWER_HITTER >= 3) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.POWER_HITTER);
				sixHitCount_POWER_HITTER = 0;						// Reset after Unlocking
			}
			
			if( sixHitCount_ThunderBlade >= 6) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THUNDER_BLADE);
				sixHitCount_ThunderBlade = 0;						// Reset after Unlocking
			}
			// The BALL_BLASTER and GOLDEN_OVER_BAT checks compare against the baselines the *_20
			// and *_30 fields hold. Check_BALL_BLASTER and Check_GOLDEN_OVER_BAT are never set to
			// true in this class, so the baselines and the flags must come from outside it.
			if(CurrentMatchRuns - Achievement_RunsAtStartOfOver_20 >= 20 && Check_BALL_BLASTER){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
				Check_BALL_BLASTER			=	false;
			}
			if(CurrentMatchRuns - Achievement_RunsAtStartOfOver_30 >= 30 && Check_GOLDEN_OVER_BAT){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BAT);
				Check_GOLDEN_OVER_BAT		=	false;
			}
			
			// Legal balls faced so far, counted the same way as in setOverDetails.
			int totalBalls = NoOfOversDone * 6 + goodBallCnt;
	
			if( Check_RAISE_TO_BAT && CurrentMatchRuns >= 50 && totalBalls <= 10){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BAT);
				Check_RAISE_TO_BAT			=	false;
			}
			if(Check_QUICK_HITTER && CurrentMatchRuns >= 50 && totalBalls <= 20){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);
				Check_QUICK_HITTER			=	false;
			}
			if(Check_RUN_MACHINE && CurrentMatchRuns >= 100 && totalBalls <= 40){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RUN_MACHINE);
				Check_RUN_MACHINE			=	false;
			}
			// The fast-scoring achievements test the whole team total, not one batsman's score.
			// Each can fire once per innings until its Check_ flag is turned back on.
			if(isPlayerBatting && Check_MASTER_BLASTER && CurrentMatchRuns >= 100 && totalBalls <= 25){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_BLASTER);
				Check_MASTER_BLASTER		=	false;
			}
			// LITTLE_MASTER and BLADE_MASTER are checked with no flag, so they are unlocked again
			// every time an over closes past the threshold.
			if( CurrentMatchRuns >= 500 ){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.LITTLE_MASTER);
			}
			if( CurrentMatchRuns >= 2000 ){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BLADE_MASTER);
			}
			
			// Island of attain
			if(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THUNDER_BLADE) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BAT) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_BLASTER) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BLADE_MASTER)){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOD_OF_CRICKET);
			}
		}else{
			// These counters are reset only when the achievement unlocks or the innings resets, so
			// the threshold is reached across overs, not only within one.
			if( THE_DESOLATOR_overWicketCount >= 3) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
				THE_DESOLATOR_overWicketCount = 0;						// Reset after Unlocking
			}
			
			if( THE_WRECKING_BALL_overWicketCount >= 4) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_WRECKING_BALL);
				THE_WRECKING_BALL_overWicketCount = 0;					// Reset after Unlocking
			}
	
			// HatrickCount is recomputed from the current over's wicket sequence only.
			// checkForAchievement runs before that list is cleared.
			checkForHatrick ();  							// for BATSMEN_NIGHTMARE or BATSMEN_DILEMMA as BOWLER_HATRICK2x2 are consecutive ACHIEVMENTS!!
			if( HatrickCount == 1 && Check_BATSMEN_DILEMMA ) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_DILEMMA);
				Check_BATSMEN_DILEMMA	= false;
			}

			if( HatrickCount == 2 && Check_BATSMEN_NIGHTMARE ) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
				Check_BATSMEN_NIGHTMARE	= false;

			}
	
			// TournamentWicketCount and TotalWicketCount are loaded from PlayerPrefs at Start and
			// persisted by the update methods. They grow across matches.
			if(TournamentWicketCount >= 70 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL) == false) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL);
			}
			
			if( TotalWicketCount >= 100 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_SLAYER) == false) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_SLAYER);
			}
			if( TotalWicketCount >= 200 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_MASTER) == false) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_MASTER);
			}
			if( TotalWicketCount >= 500 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_GOLDEN_HAND) == false) {
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_GOLDEN_HAND);
			}
		}
	}
    /*
     * Method : CalculateRequiredRunRate()
     * Usage  : Calculates the Required run rate for display in game.
     */
	public void CalculateRequiredRunRate(){

		runsRequireToWin			=	TargetRuns - CurrentMatchRuns;
		// Legal balls left in the innings. Example: 5 overs, 2 done and 3 balls into the third
		// gives (5 - 2) * 6 - 3 = 15.
		ballsRemaining				=	(TotalOversToPlay - NoOfOversDone) * 6 - goodBallCnt;

		// The required rate only applies while chasing: in the second innings with the player
		// batting, or in batting-only mode. ballsRemaining of 0 is skipped so the division cannot
		// divide by zero.
		if((ballsRemaining != 0 && inningChange == true && isPlayerBatting) || (ballsRemaining != 0 && isBattingOnly)){
			// Both operands are ints, so the division truncates before the multiply. Example: 20
			// runs off 15 balls gives (20 / 15) * 6 = 6, not 8.
			ReqRunRate				=	(runsRequireToWin/ballsRemaining)*6;
		}
	}

    /*
     * Method : SetInningEndVariables()
     * Usage  : Collections of all the gameplay variables to be reset before starting 2nd inning
     */
	public void SetInningEndVariables(){
		
		// inningChange must be set before any later CheckGameStatus call, because that flag
		// switches the end test to the chase rules.
		inningChange		=	true;
		// Batting is swapped and stored in PlayerPrefs, because setTeamTextures calls Init, which
		// reads isPlayerBatting back from PlayerPrefs.
		isPlayerBatting 	= 	!isPlayerBatting;	// swap the batting to represent for 2nd time
		PlayerPrefs.SetInt("isPlayerBatting",isPlayerBatting == true? 1 : 0);
		
		BowlerScript.SharedInstance.BowlerObject	= null;
		BatsmanScript.SharedInstance.BatsmanObject	= null;			
		BatsmanScript.SharedInstance.RunnerObject 	= null;
		
		resetPowerUps();													// Reset the Powers  based on batsman or bowler team

		BatsmanScript.SharedInstance.isBatsManOut 	= false;				
		NoOfOversDone 							= 0;
		TotalGameExtras							= 0;		// No-Balls and wideBall
		WicketCount								= 0;
		RunRate 								= 	0.0f;
		NoOfBallsThrown							= 0;
		goodBallCnt								= 0;
		OverExtras								= 0;		// No-Balls and Wide-Ball

		// Achievement variable resets
		THE_DESOLATOR_overWicketCount			=	0;
		THE_WRECKING_BALL_overWicketCount		=	0;
		sixHitCount_POWER_HITTER 				= 	0;
		sixHitCount_ThunderBlade 				= 	0;
		fourHitCount_serialHitter				= 	0;
		fourHitCount_BoundaryBlaster 			= 	0;
		HatrickCount							= 	0;
		// The target is taken from CurrentMatchRuns before it is cleared a few lines below. Moving
		// the clear above this line would make the target 1.
		TargetRuns 								= 	CurrentMatchRuns +1;
		BallsTypeList.Clear();									// To show fours or sixes
		WicketSequenceList.Clear();
		CurrentMatchRuns                     	=	0;
		
		isLeftSideBowler						=	true;
		
		// Textures are reassigned after the swap, so the fielders wear the new bowling side's kit
		// and the runner wears the new batting side's kit.
		setTeamTextures();
		ActivateBatsMen();
		
		Check_RAISE_TO_BAT						=	true;
		Check_QUICK_HITTER						=	true;
		Check_RUN_MACHINE						=	true;
		Check_MASTER_BLASTER					= 	true;
		isDisplayHud							=	false;
		GameManager.SharedInstance.selectBatsman	= true;
		
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
					
	}

	/*
	 * Method : CheckGameStatus()
	 * Usage  : Keeps track of game status
	 */
	public void CheckGameStatus(){
		// NUKER needs the opponent held to 10–20 runs with at least 10 wickets taken while the
		// player bowls.
		if(isPlayerBatting == false && CurrentMatchRuns >= 10 && CurrentMatchRuns <= 20 && WicketCount >= 10){
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.NUKER);	
		}

		if(isBattingBowling){
			if(inningChange == false ){
			 	// In the first innings, running out of overs or wickets only ends the innings. The
			 	// match decision comes after the chase.
			 	if((NoOfOversDone == TotalOversToPlay) || WicketCount >= TotalWicketsforPlay){
						Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
						GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
						setCurrentInGameStateTo(INGAME_STATES.INNING_END);
        		}
			}
			else if(inningChange == true){
				// In the second innings, reaching the target also ends the match.
				if( (NoOfOversDone == TotalOversToPlay) || WicketCount >= TotalWicketsforPlay || CurrentMatchRuns >= TargetRuns){
					CheckGameDecision();
        		}				
			}
		}else if(isBattingOnly || isBowlingOnly){
			// Single-discipline modes end only on wickets, not on overs.
			if(WicketCount >= TotalWicketsforPlay){
				CheckGameDecision();
			}
		}	
	}


	
	/// <summary>
	/// The coins table holds three reward tiers for each difficulty. DifficultyIndex * 3 picks the
	/// row, and RunRate picks the column. Example: difficulty 1 with a run rate of 7.5 gives index
	/// 4, which is 175 coins.
	/// </summary>
	private void calculateCoinsEarned(){
		
		// Beginner 	- 75,100,125 
		// Amateur 		- 150,175,200
		// Professional - 300,350,400
		
		int[] coins = {75,100,125,150,175,200,300,350,400};
		
		if(RunRate <= 5.0f){
			GameManager.SharedInstance.updateTotalcoinsEarned(coins[PlayerPrefs.GetInt("DifficultyIndex")*3]);
		}else if(RunRate > 5.0f && RunRate <= 10.0f){
			GameManager.SharedInstance.updateTotalcoinsEarned(coins[PlayerPrefs.GetInt("DifficultyIndex")*3+1]);
		}else if(RunRate > 10.0f ){
			GameManager.SharedInstance.updateTotalcoinsEarned(coins[PlayerPrefs.GetInt("DifficultyIndex")*3+2]);
		}
	}
	/*
	 * Method : CheckGameDecision()
	 * Usage  : Game play is already done, 2nd innings is done, no more balls to play go to Match End Scene
	 */
	public void CheckGameDecision(){
		// MatchEnd makes the decision run once. Later calls from CheckGameStatus or the result
		// popup do nothing.
		if(MatchEnd == false){
			
			MatchEnd									=	true;
			
			// These checks are separate ifs, not else-ifs, so a later true condition overrides an
			// earlier one. If none matches, isPlayerTeamWin keeps its earlier value.
			if(isPlayerBatting && CurrentMatchRuns >= TargetRuns && WicketCount <= TotalWicketsforPlay){
				isPlayerTeamWin				= true;
			}if(isPlayerBatting == false && CurrentMatchRuns < TargetRuns && (WicketCount >= TotalWicketsforPlay || NoOfOversDone == TotalOversToPlay) ){
				isPlayerTeamWin				= true;
			}if(isPlayerBatting && CurrentMatchRuns < TargetRuns && WicketCount >= TotalWicketsforPlay ){
				isPlayerTeamWin				= false;
			}
			// Finishing one run short of the target counts as a draw, and a draw is never a win.
			// The first innings set TargetRuns to the first score + 1, so this means the scores
			// are level.
			if(CurrentMatchRuns == (TargetRuns-1)){
				isMatchDraw					= true;
				isPlayerTeamWin				= false;
			}
			else{
				isMatchDraw					= false;
			}
			// Coins are only awarded on a win, and after the draw check has had its chance to
			// clear isPlayerTeamWin.
			if(isPlayerTeamWin){
				calculateCoinsEarned();
			}
			
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,0.5f,SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,0.7f,CheerGirls.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.4f,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.4f,Umpire.SharedInstance.transform);
			// Assigning all the gameplay parameters for GameResult Screen
			GameManager.SharedInstance.isMatchDraw 			= isMatchDraw;
			GameManager.SharedInstance.isPlayerTeamWin 		= isPlayerTeamWin;
			GameManager.SharedInstance.isPlayerBatting 		= isPlayerBatting;
			GameManager.SharedInstance.isBattingOnly 		= isBattingOnly;
			GameManager.SharedInstance.isBowlingOnly 		= isBowlingOnly;
			GameManager.SharedInstance.isBattingBowling		= isBattingBowling;
			GameManager.SharedInstance.CurrentMatchRuns 	= CurrentMatchRuns;
			GameManager.SharedInstance.TargetRuns 			= TargetRuns;
			GameManager.SharedInstance.WicketCount 			= WicketCount;
			GameManager.SharedInstance.CurrentCoinsEarned 	= CurrentCoinsEarned;
			GameManager.SharedInstance.NoOfBalls			= NoOfBalls;
			GameManager.SharedInstance.no_oldMatchRuns		= no_oldMatchRuns;
			GameManager.SharedInstance.no_oldMatchRunsfiveWickets = no_oldMatchRunsfiveWickets;
			GameManager.SharedInstance.no_oldMatchRunsTenWickets  = no_oldMatchRunsTenWickets;
			
			GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
			setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		}

	}
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec){
		
		// The flag is cleared first so this delay can fire. Any later stopCoroutine = true cancels
		// it even if the coroutine has already started.
		stopCoroutine = false;
		StartCoroutine(setCurrentInGameStateAfterDelay(state,sec));
	}
	private IEnumerator setCurrentInGameStateAfterDelay(INGAME_STATES state, float sec){
		yield return new WaitForSeconds(sec);
		// The flag is checked after the wait, so a state change made while waiting makes this
		// delayed one drop itself.
		if(!stopCoroutine)
			setCurrentInGameStateTo(state);
	}
	/*
		* Method : ActivateNearFielder()
		* Usage  : Activates the for when ball is deviating
		*/

	public void ActivateNearFielder(){

		float shortestDistance				= 	Mathf.Infinity;
		int index							=	-1;
		
		// Fielders with a Bowler set are left out, so the bowler never chases the ball.
		for(int i=0; i < Fielders.Length; i++)
		{
			if(Fielders[i] != null && Fielders[i].Bowler == null)
			{
				float distanceNow				= 	Vector3.Distance(Fielders[i].transform.position, BallScript.SharedInstance.transform.position);
				if(distanceNow < shortestDistance){
					
					shortestDistance			=	distanceNow;
					index						=	i;
				}
			}
		}
		// Shorter distance is activated
		if(FielderIndexPrev != index){
			if(FielderIndexPrev != -1){
				Fielders[FielderIndexPrev].activate	=	false;
			}
			
			FielderIndexPrev = index;
			// If every fielder is null or has a Bowler, index stays at -1 and this line would
			// index out of range.
			Fielders[index].activate = true;
		}
		
	}
	/*
	 * Method : spawnFielders()
	 * Usage : Spawns only the required number of fielders to selected fielding set up
	 */
	public void spawnFielders()
	{
		int childIndex 				= 0;
		
		for (int i=0; i < Fielders.Length; i++)
		{
			if(Fielders[i] != null){
				if(Fielders[i].Bowler == null)
				{
					// FieldingPositions holds two halves of equal size. The left-hander test picks
					// the first half, and every other batsman type uses the second half. Each
					// position's child transforms supply one idle spot per fielder, in array
					// order.
					Fielders[i].IdlePosition			=	FieldingPositions[BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN ? FieldingIndex:(FieldingIndex + FieldingPositions.Length/2)].GetChild(childIndex++).position;
				}
				// Every fielder is restarted, including the bowler entry, which keeps its idle
				// spot.
				Fielders[i].StartFielder ();
			}
	}
	}
	/*
		* Method : OffFielderColliders()
		* Usage  : Off all the fielder colliders when ball is hit
		* Used in Fielder State -> WAIT_TO_RELEASE
		*/
	public void OffFielderColliders()
	{
		
	}
	/*
		* Method : OffFielderCharacterController()
		* Usage  : Off all the fielder Character Controller component when ball is hit
		* Used in Ball class-> fbootSplash
		*/
	public void OffFielderCharacterController()
	{
		for (int i=0; i < Fielders.Length; i++)
		{
			if(Fielders[i] != null){
				(Fielders[i].transform.transform.GetComponent<CharacterController>()).enabled = false;
			}	
		}
	}
	/*
		* Method : resetPlayers()
		* Usage  : Reset the all the characters to initial position
		*/
	private void resetPlayers(){
	
		if(Runner.SharedInstance != null){

			Runner.SharedInstance.StartRunner();
			
		}
		if(BowlerScript.SharedInstance != null){

			BowlerScript.SharedInstance.StartBowler();
		}
		
		// The fielding-activated flag and the previous chaser are cleared before the fielders
		// respawn, so no fielder from the last ball is left active.
		Fielder.fieldingActivated				=	false;			// Fielding not activated
		FielderIndexPrev						=	-1;				// Reset the previous index of Chaser Fielder
		spawnFielders();
		if(BatsmanScript.SharedInstance != null){
			BatsmanScript.SharedInstance.StartBatsMan();
		}
		
		if(WicketKeeper.SharedInstance != null){
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}
		
		Umpire.SharedInstance.UmpireStart();
	}
	
	/*
		* Method : ActivateBatsMen()
		* Usage  : Activate one of the batsman depending on the inning choice 
		*/
	private void ActivateBatsMen(){
			
			if(isPlayerBatting == true){
				( playerBatsMan_RH.gameObject).SetActive(true);
				( OpponentBatsMan_RH.gameObject).SetActive(false);
			}else{
				( playerBatsMan_RH.gameObject).SetActive(false);
				( OpponentBatsMan_RH.gameObject).SetActive(true);	
			}
			
			resetPlayers();
	}
	/*
		* Method : resetPowerUps()
		* Usage  : Reset the power-ups used depending on the inning choice 
		*/
	private void resetPowerUps(){
		
		if(use_Power_BatMadUmpire){
			use_Power_BatMadUmpire	=	false;
		}
		if(use_Power_VampireBatsMan){
			use_Power_VampireBatsMan	=	false;
		}
		if(use_Power_SpringBat){
			use_Power_SpringBat	=	false;
		}
		if(use_Power_BallMadUmpire){
			use_Power_BallMadUmpire	=	false;
		}
		if(use_Power_FireBall){
			use_Power_FireBall	=	false;
		}
		if(use_Power_SpeedBall){
			use_Power_SpeedBall	=	false;
		}
	}
	/*
	 * Method : setCurrentInGameStateTo()
     * Usage  : set the current state to a particular method
     * variable currentState delegate type
     */
	public void setCurrentInGameStateTo(INGAME_STATES state){
		
		currentState	=	state;
		
		switch(currentState)
        {
            case INGAME_STATES.NONE:         								// complete the current method and return to GameStates. 
                _currentState = null;
                break;
			
			case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
                _currentState = showEntireGroundView;
				// The cached instance is cleared on several state entries, so the next
				// SharedInstance lookup finds the controller again with FindObjectOfType.
				_instance	=	null;
				setTeamTextures();
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);
				isDisplayHud		=	false;
                break;
			
			case INGAME_STATES.TOSS_SCREEN:
				
				// The stadium is moved aside for the toss scene. BATSMAN_ENTERING_GROUND puts it
				// back at the origin.
				GameObject.FindGameObjectWithTag("Stadium").transform.position	=	new Vector3(-704.0104f,0f,0f);
				
				TossUmpireObject = Instantiate(Resources.Load("Toss/Toss - Umpire")) as GameObject;
				TossPlayerCaptain = Instantiate(Resources.Load("Toss/Toss - Player_Captain")) as GameObject;
				TossOpponentCaptain = Instantiate(Resources.Load("Toss/Toss -Opponent_Captain")) as GameObject;
				
				setTeamTextures();
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.TOSS_CAMERA);
				_currentState = TossScreen;
				
				break;
			
			case INGAME_STATES.TOSS_RESULT:
				
				_currentState = TossResult;
				
				TossUmpireObject.animation.Stop();
				TossPlayerCaptain.animation.Stop();
				TossOpponentCaptain.animation.Stop();
				
				// The player wins the toss 60% of the time. When the opponent wins, it bowls first
				// 40% of the time, which makes the player bat.
				if(Random.Range(0,100) < 60)
				{
					playerWinToss = true;
				}else{
					playerWinToss = false;
					if(Random.Range(0,100) < 40){
						opponentSelectToBat = false;
						PlayerPrefs.SetInt("isPlayerBatting",1);
					}else{
						opponentSelectToBat = true;
						PlayerPrefs.SetInt("isPlayerBatting",0);
					}
				}
				
				// When the player wins the toss, this reads whatever batting choice is already
				// stored. The real choice is made with the buttons in TossResult.
				isPlayerBatting 		= PlayerPrefs.GetInt("isPlayerBatting") == 0? false :true;
				
				// Only the lost-toss path moves on by itself after 4 seconds. The won-toss path
				// waits for a button.
				if(!playerWinToss)
				{
					GameManager.SharedInstance.selectBatsman = true;
					showPlayerSelectScreenAtStart	=	true;
					setCurrentInGameStateAfter(INGAME_STATES.START_BATSMAN_SELECT_SCREEN,4f);
				}
				break;
			
			case INGAME_STATES.TARGET_SCREEN:
				_currentState = TargetScreeen;
				// Pairs of min/max runs per wicket for each difficulty. The upper bound gets +1.0
				// before use. Example: difficulty 0 with 10 wickets gives a target between 88 and
				// 108.
				float[] runrange	=	{8.8f,9.8f,10.4f,11.5f,11.8f,13.0f};
				float minRunsPerWicket 			= 	runrange[PlayerPrefs.GetInt("DifficultyIndex")*2];
				float maxRunsPerWicket			= 	runrange[(PlayerPrefs.GetInt("DifficultyIndex")*2)+1] + 1.0f;
				// The target scales with the wickets allowed, not with overs.
				TargetRuns					= 	(int)(Random.Range( minRunsPerWicket , maxRunsPerWicket ) * PlayerPrefs.GetInt("TotalWicketsforPlay"));
				
				break;
			
			case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
				_currentState	=  startBatsMenSelectScreen;
				Destroy(TossUmpireObject);
				Destroy(TossPlayerCaptain);
				Destroy(TossOpponentCaptain);
				GameManager.SharedInstance.selectBatsman = true;
				showPlayerSelectScreenAtStart	=	true;
				GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
				break;
			
			case INGAME_STATES.BOWLER_RETURN_BACK:
                _currentState = bowlerReturnBack;
				
				( GameObject.Find("CheerGirlsBeltarixLogo").GetComponent<MeshRenderer>()).enabled = false;
				BatsmanScript.SharedInstance.insideCrease = true;
				spawnFielders();
				
				// End banners if any, Bowling impact Batsman for 0.4 seconds
				Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
				
				// Use bowling impact to stop the CheerGirls
				stopCoroutine				=	true;
				// The cheer-girl and delayed-state coroutines are stopped before moving to
				// SHOW_PITCH, so none of them can change the state afterwards.
				StopAllCoroutines();
				
				// This nested state change runs the full SHOW_PITCH setup, including
				// setOverDetails, before the rest of this case. currentState is then already
				// SHOW_PITCH.
				setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				
				// setOverDetails has already run once inside SHOW_PITCH. The recount and the
				// per-bowler rebuild make a second call harmless, but currentState here is
				// SHOW_PITCH, not BOWLER_RETURN_BACK.
				if(BowlerScript.SharedInstance.BowlerObject != null){
					setOverDetails();
				}
				
				if(Runner.SharedInstance != null){
		
					Runner.SharedInstance.StartRunner();
					
				}
				if(BatsmanScript.SharedInstance != null){
					BatsmanScript.SharedInstance.StartBatsMan();
				}
				
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
                break;
			
			case INGAME_STATES.TUTORIAL_BATTING:
                _currentState = battingTutorial;
				// Writing -1 marks the tutorial as seen. Any non-zero value turns
				// showBattingtutorial off on the next Start.
				PlayerPrefs.SetInt("showBattingtutorial",-1);
				showBattingtutorial		= PlayerPrefs.GetInt("showBattingtutorial") == 0? true :false;
				isDisplayHud = false;
				StopAllCoroutines();
				BallScript.SharedInstance.BallCursor.GetChild(0).renderer.enabled = false;
				break;
			
			case INGAME_STATES.TUTORIAL_BOWLING:
                _currentState = bowlingTutorial;
				PlayerPrefs.SetInt("showBowlingTutorial",-1);
				showBowlingTutorial		= PlayerPrefs.GetInt("showBowlingTutorial") == 0? true :false;
				isDisplayHud = false;
				StopAllCoroutines();
				BallScript.SharedInstance.BallCursor.GetChild(0).renderer.enabled = true;
				break;
			
			case INGAME_STATES.SHOW_PITCH:
				Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
                _currentState = showPitch;
				
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);

				// The stumps from the last ball are destroyed at once and spawned fresh, so a
				// broken wicket never carries over.
				GameObject.DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
				Instantiate(stumps);
				showLaftButton				=	true;
				isLaftShot					=	false;
				isDisplayHud				=	true;
				isEnableFieldingSelection	=	true;
				takeRunDecision				=	false;
				BallScript.SharedInstance.BallCursor.transform.position		=	Vector3.zero;	
				movedownRunRate();
				
				// Ball state is reset only when no ball is in flight, so a delivery still under
				// way is not cut short.
				if(BallScript.SharedInstance != null && BowlerScript.SharedInstance != null && BowlerScript.SharedInstance.releaseBall == false && BallScript.SharedInstance.useTranslate == -1){
					BallScript.SharedInstance.resetBallVariables();
				}
				// The free-hit flag is only cleared once the ball after the no-ball has been set
				// up to clear it.
				if(isResetFreeHitFlag){
					isFreeHit = false;
				}
				if(BowlerScript.SharedInstance.BowlerObject != null){
					setOverDetails();
				}
			
				resetPlayers();
				// The game status is checked after the over details, so an over that just closed
				// can end the innings here.
				CheckGameStatus();
				// Power-ups last one delivery. They are cleared every time the pitch is shown.
				resetPowerUps();
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
				if(BallIndicatorScript.SharedInstance.isNoBall == true)
				{
					Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
				}
                break;
            
			case INGAME_STATES.SET_GAMEPLAY:
                _currentState = setGamePlay;
				
				isLaftShot							=	false;
				
				if(isPlayerBatting)
				{
					showSideSelectionBtn			=	false;
					// When the player bats, the AI bowler comes from the left side about 81% of
					// the time, since Range(0,100) <= 80 covers 81 of 100 values.
					isLeftSideBowler				=	Random.Range(0,100) <= 80 ? true:false;
					Runner.SharedInstance.spawnRunner();
				}else
				{
					showSideSelectionBtn			=	true;
				}
				
                break;
				
			case INGAME_STATES.READY_TO_PLAY:
                _currentState = readyToPlay;
                break;
			
			case INGAME_STATES.SET_BALL_CURSOR:
                _currentState = setBallCursor;
                break;
			
			case INGAME_STATES.SET_BOWLING_SPEED:
                _currentState = setBowlingSpeed;
                break;
			
			case INGAME_STATES.SET_SPIN_DIR:
                _currentState = setSpinDirection;
				isEnableFieldingSelection	= false;
                break;
			
			case INGAME_STATES.START_BOWLING:
                _currentState = startBowling;
				
				if(BowlerScript.SharedInstance != null){
					BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
				}
				
				isEnableFieldingSelection	=	false;
				showSideSelectionBtn		=	false;
				// A 0 is added for every delivery at release. The wicket path must replace or add
				// entries so that checkForHatrick sees a sequence of wickets.
				SharedInstance.WicketSequenceList.Add(0);
                break;
				
			case INGAME_STATES.UMPIRE_DECISION:
                _currentState = null;
				takeRunDecision				= false;
                break;
			// For battsman out cases//
			case INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE:
                _currentState	= dissapointMent;
				
				resetPlayers();
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.DISSAPOINTMENT);
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.DISSAPOINTMENT_Camera);
				isDisplayHud				= false;
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
				break;
			
			case INGAME_STATES.BATSMAN_EXIT_GROUND:
				
				_currentState = ExitGround;
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.EXIT_GROUND);
				
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.EXIT_GROUND_CAMERA);
				// Display the bannner of batsman details.
				isDisplayHud				= false;
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
				if(BowlerScript.SharedInstance.BowlerObject != null){
					setOverDetails();
				}
				
				// A duck plays its effect first. Otherwise the batsman select screen opens after 5
				// seconds.
				if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 0){
					Effects.SharedInstance.DisplayEffect(EFFECTS.DUCK_ANIMATION);
				}else{
					GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN,5.0f);
				}
				// CheckGameStatus runs straight away on the last wicket, so the innings or match
				// ends without waiting for the skip button.
				if(WicketCount >= TotalWicketsforPlay){
					CheckGameStatus();
				}
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.3f, true);
                break;
			
			// For starting of the match.//
			case INGAME_STATES.BATSMAN_ENTERING_GROUND:
                _currentState = EnteringGroundState;
				_instance	=	null;
				// The stadium is moved back from the toss offset before play.
				GameObject.FindGameObjectWithTag("Stadium").transform.position	=	Vector3.zero;
				BatsmanScript.SharedInstance.BatsmanObject	= null;			
				BatsmanScript.SharedInstance.RunnerObject 	= null;
				setTeamTextures();
				ActivateBatsMen();
				
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);
				GameManager.SharedInstance.selectBowler = true;
				
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_OPENING_BATSMEN);
				MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, 0.5f, false);
				showPlayerSelectScreenAtStart	=	false;
				isDisplayHud					= false;
                // Automatic animation playback is turned off for the keeper, bowler and umpire, so
                // they wait for their state scripts.
                WicketKeeper.SharedInstance.transform.animation.playAutomatically = false;
				BowlerScript.SharedInstance.transform.animation.playAutomatically = false;
				Umpire.SharedInstance.transform.animation.playAutomatically = false;
				break;
				
			case INGAME_STATES.SHOW_CHEERS_GIRLS:
				
				Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
                _currentState = showCheerGirls;
				CheerGirls.SharedInstance.StartCheerGirls();
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_CHEERS_GIRLS);
				isDisplayHud				= false;
				MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,0.5f,SharedInstance.transform);
				MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.3f,BowlerScript.SharedInstance.transform);
				MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.3f,Umpire.SharedInstance.transform);
				
				MySound.playSound(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform,0.5f, false);
				MySound.StopSoundAfter(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform, 0.5f, 8.0f);
				break;

			case INGAME_STATES.BOWLER_SELECT_SCREEN:
                _currentState = bowlerSelectScreen;
                break;
			
			case INGAME_STATES.BATSMAN_SELECT_SCREEN:
				_currentState = batsmanSelectScreen;
                break;

			// All coroutines are stopped here, GameManager's and the umpire's included, so no
			// delayed state from the last ball can run into the innings change.
			case INGAME_STATES.INNING_END:
				_currentState = inningEnd;
				if(BowlerScript.SharedInstance.BowlerObject != null){
					setOverDetails();
				}
				
				stopCoroutine				=	true;
				StopAllCoroutines();
				GameManager.SharedInstance.stopAllCoroutine			=	true;
				GameManager.SharedInstance.StopAllCoroutines();
				
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.IDLE);

                Umpire.SharedInstance.stopCoroutine = true;
                Umpire.SharedInstance.StopAllCoroutines();
				
                break;
				
			case INGAME_STATES.MATCH_END:
				_currentState = matchEnd;
				
				GameManager.SharedInstance.stopAllCoroutine			=	true;
				GameManager.SharedInstance.StopAllCoroutines();
				// The named coroutine is also stopped by name, on top of the StopAllCoroutines
				// call above.
				GameManager.SharedInstance.StopCoroutine("StateDelay");
				
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
				// The level changes straight away. Any result values must already be copied to
				// GameManager before this point.
				Application.LoadLevel("MainMenu");
                break;
				
			case INGAME_STATES.SHOW_INGAMERESULT:
				_currentState = MatchResult_PopUp;
				_instance	=	null;
				// Pause the game
				Time.timeScale	=	0;
                break;
        }
	}
	/*
	 *Method : UpdateState()
	 *Usage  : Calls the current state to execute itself
	 **/
		public void UpdateState(){
			
		// The state method runs before the HUD and overlays are drawn, so a state change made this
		// frame is already shown.
		if(_currentState != null)
			_currentState();

		if(isDisplayHud){			// To Show and Hide HUD when NOT required for current game state
			DisplayHUD();
			
			if(isPlayerBatting){	// Show the  bat shot acurracy as Camera Component
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled	= true;
			}else{					// Show Opponent shots owrk out for player
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled	= false;
			}
		}	else{
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled	= false;
		}
		
		if(Banners.SharedInstance.showBanner){		// Check if any batsmanbannner needs to be shown
			Banners.SharedInstance.BannersGUI();
		}
		
		if(BatsmanScript.SharedInstance != null){
			BatsmanScript.SharedInstance.BatsManOnGUI ();
		}
		
		if(Effects.SharedInstance != null){
			if(Effects.SharedInstance.showEffect){			// for Effects like UmpireDecision and Runline machine Etc...
				Effects.SharedInstance.EffectsGUI();
			}
		}
		
		if(Achievement.SharedInstance.showAchievement){
			Achievement.SharedInstance.AchievementsGUI();
		}
		
		if(Tutorial.SharedInstance.showTutorial){
			Tutorial.SharedInstance.TutorialGUI();
		}
	}

/*
* Method : displayHUD()
* Usage : To display the HUD for batsman in the form a score table at right corner.
*/	
	
	public void DisplayHUD(){
		// Mute button to display always except when Running
		if(!CameraManager.SharedInstance.BatsManRunningCamera.enabled && BallIndicatorScript.SharedInstance.isSoundEnable){
			MySound.SharedInstance.setSoundMode(gui.ToggleButton(21,16,71,72,IMAGE_TYPE.BTN_SOUND_OFF,IMAGE_TYPE.BTN_SOUND_ON,MySound.SharedInstance.soundON));
		}
		
		BallIndicatorScript.SharedInstance.DisplayIndicator ();
		if(isPlayerBatting && showLaftButton){
			if(Screen.width > 1024){ //iPad
				isLaftShot					=	gui.ToggleButton(10f,228f,97f,91f,IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}else{ //iPhone
				isLaftShot					=	gui.ToggleButton(10f,228f,97f,91f,IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}
		}
		
		if(!isPlayerBatting && showSideSelectionBtn){	// To Change the Bowling from Right to Left trick
			if(Screen.width > 1024){ //iPad
				isLeftSideBowler			= 	gui.ToggleButton(12f,227f,110f,70f,IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);
			} else { //iPhone
				isLeftSideBowler			= 	gui.ToggleButton(12f,227f,110f,70f,IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);
			}
		}
		
		// The run-rate plate slides 2 units per call until it passes runrateplatemovement, and
		// slides back to about -4 when moveDown is cleared.
		if(moveDown && runRateOffset <= runrateplatemovement){
			runRateOffset += 2.0f;
		}else if(!moveDown && runRateOffset >= -2.0f){
			runRateOffset -= 2.0f;
		}
		
		// Display score board for batsman at (785,0) => width = 185, height = 55
		gui.DrawTexture(785f,0f,185f,55f,IMAGE_TYPE.TEX_HUD_SCORE_BOARD);
		// The HUD shows the batting side's code. CountryNames has 8 entries, so a team index past
		// 7 would throw.
		gui.Label(830f,-3f,238f,65f,CountryNames[isPlayerBatting ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex], 16, GameManager.SharedInstance.myChocklateColor);
		gui.Label(888f,-3f,238f,65f,	+CurrentMatchRuns+ "/" + WicketCount, 16, Color.white);
		gui.Label(812f,22f,238f,65f,	"Overs", 16, GameManager.SharedInstance.myBlueColor);
		// This is shown as overs.balls, counting legal balls only.
		gui.Label(888f,22f,238f,65f,	+NoOfOversDone+"."+goodBallCnt, 16, GameManager.SharedInstance.myBlueColor);
		
		if(!isPlayerBatting && isEnableFieldingSelection){
		gui.Label(825,520,100,100,FieldingType[FieldingIndex], 14, Color.white);
		
			if(Screen.width > 1024){ //iPad
				if(gui.Button(778, 515, 24, 56, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE)){
					// The fielding setup index cycles over one half of FieldingPositions.
					// spawnFielders picks the half for the batsman's hand.
					FieldingIndex--;						// Fielding Positions are index based
					if(FieldingIndex < 0)
					{
						FieldingIndex 	= 	FieldingPositions.Length/2 - 1;// Set total fielding setup available for each batsmen
					}
					spawnFielders();
				}
			} else { //iPhone
				if(gui.Button(778, 515, 24, 56, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE)){
					FieldingIndex--;						// Fielding Positions are index based
					if(FieldingIndex < 0)
					{
						FieldingIndex 	= 	FieldingPositions.Length/2 - 1;// Set total fielding setup available for each batsmen
					}
					spawnFielders();
				}
			}
			if(Screen.width > 1024){ //iPad
				if(gui.Button(907, 515, 24, 56, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE)){
					FieldingIndex++;						// Fielding Positions are index based
					if(FieldingIndex >= FieldingPositions.Length/2)
					{
						FieldingIndex = 0;					// Add total fielding setup available for each batsmen
					}
					spawnFielders();
				}
			} else { //iPhone
				if(gui.Button(907, 515, 24, 56, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE)){
					FieldingIndex++;						// Fielding Positions are index based
					if(FieldingIndex >= FieldingPositions.Length/2)
					{
						FieldingIndex = 0;					// Add total fielding setup available for each batsmen
					}
					spawnFielders();
				}
			}
		}
		
		// Store Powers Buttons Display, For Bowling Store items are Maidens to the OVER`S LIMIT only
		displayStorePowersBtn();
	}
	
	/*
	 * Method : displayStorePowersBtn()
	 * USage  : Display all the store buttons for each ingame and make them functional
	 */
	private void displayStorePowersBtn(){
		
		
		if(isPlayerBatting){
			
			for(int i=0, noStorePowers = Store.SharedInstance.StoreBattingUnLockList.Count; i < noStorePowers; i++){
				// The power-up icons are laid out as normal/active pairs after
				// BTN_SPRING_BAT_NORMAL, in STORE enum order, so the STORE value is doubled.
				int index		=	(int)Store.SharedInstance.StoreBattingUnLockList[i] * 2;
				if(gui.Button(895-i*55+5, 96f, 55, 55, (IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index,(isSelectPowerUp ? ((IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index+1) : ((IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index)))){
					if(isSelectPowerUp){
						isSelectPowerUp	=	false;
						enableStorePower((STORE)Store.SharedInstance.StoreBattingUnLockList[i]);
						// The used power-up is removed and the loop restarts at 0 with a new
						// count, so no entry is skipped or read past the end of the list.
						Store.SharedInstance.StoreBattingUnLockList.RemoveAt(i);
						noStorePowers	=	Store.SharedInstance.StoreBattingUnLockList.Count;
						i=0;
					}
				}
			}
		}else{
			for(int i=0, noStorePowers = Store.SharedInstance.StoreBowlingUnLockList.Count; i < noStorePowers; i++){
				int index		=	(int)Store.SharedInstance.StoreBowlingUnLockList[i] * 2;
				if(gui.Button(895-i*55+5, 96f, 55, 55, (IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index,(isSelectPowerUp ? ((IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index+1) : ((IMAGE_TYPE.BTN_SPRING_BAT_NORMAL)+index)))){
					if(isSelectPowerUp){
						isSelectPowerUp	=	false;
						enableStorePower((STORE)Store.SharedInstance.StoreBowlingUnLockList[i]);
						Store.SharedInstance.StoreBowlingUnLockList.RemoveAt(i);
						noStorePowers	=	Store.SharedInstance.StoreBowlingUnLockList.Count;
						i=0;
					}
				}
			}
		}
		
	}
	
	/*
	 * Method : enableStorePower()
	 * Usage : Enables the power up selected from the store powers
	 **/
	private void enableStorePower(STORE storeId){
		switch(storeId){
			case STORE.SPRING_BAT:
				use_Power_SpringBat				=	Store.SharedInstance.isUnLock(storeId);
				break;
			
			case STORE.VAMPIRE_BATSMAN:
				use_Power_VampireBatsMan		=	Store.SharedInstance.isUnLock(storeId);
				// The vampire power-up turns off the runner's collider and controller, so nothing
				// can stop him. The readyToPlay run buttons are hidden while it is active.
				Runner.SharedInstance.transform.collider.enabled	=	false;
				(Runner.SharedInstance.transform.GetComponent<CharacterController>()).enabled		  =	false;
				break;
			case STORE.BAT_MAD_UMPIRE:
				use_Power_BatMadUmpire			=	Store.SharedInstance.isUnLock(storeId);
				break;
			case STORE.FIRE_BALL:
				use_Power_FireBall				=	Store.SharedInstance.isUnLock(storeId);
				break;
			case STORE.SPEED_BALL:
				use_Power_SpeedBall				=	Store.SharedInstance.isUnLock(storeId);
				break;
			case STORE.BALL_MAD_UMPIRE:
				use_Power_BallMadUmpire			=	Store.SharedInstance.isUnLock(storeId);
				break;
		}
				
		// A power-up is locked again as soon as it is used, so each purchase works once.
		Store.SharedInstance.Lock(storeId);
	}
	
	/*
	 * Method : movedownRunRate()
	 * Usage : set the bool for the runrate, so it will display and perform its function
	 */
	public void movedownRunRate(){
		showRunRate	=	true;
		moveDown	=	true;
		runRateOffset=	0.0f;
		CalculateRequiredRunRate();
	}
	/*
	 * Method : moveUpRunRate()
	 * Usage : set the bool for the runrate, so it will never display
	 */
	public void moveUpRunRate(){
		moveDown	=	false;
	}
    /*
     * Method : showEntireGroundView()
     * Usage : to display entire ground for few frames
     */
    public void showEntireGroundView()
    {
		if(gui.Button(	745, 						590, 			169, 
						43, 						IMAGE_TYPE.BTN_SKIP_NORMAL, 
						IMAGE_TYPE.BTN_SKIP_ACTIVE))
		{
			// Only the full batting-and-bowling mode has a toss. The single-discipline modes go
			// straight to selection.
			if(SharedInstance.isBattingBowling)	// set the state to toss if its batting and bowling
            {
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
            }else // set the state to with directly to batting/bowling
            {
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
            }
			
		}
    }
    /*
     * Method : TossScreen()
     * Usage : to show the toss screen in match
     */
    private void TossScreen()
    {
		// show toss screen for a few sec and move onto next stage
		
		if((TossUmpireObject != null && !TossUmpireObject.animation.isPlaying) || gui.Button(	8, 							580, 			169, 
						43, 						IMAGE_TYPE.BTN_SKIP_NORMAL, 
						IMAGE_TYPE.BTN_SKIP_ACTIVE))
		{
			setCurrentInGameStateTo(INGAME_STATES.TOSS_RESULT);
		}
    }
    /*
     * Method : TossResult()
     * Usage : to show the toss Result screen in match
     */
    private void TossResult()
    {
		gui.DrawTexture(0,0,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(122,127,813,419, IMAGE_TYPE.TEX_TOSS_SCREEN_BG);
		
		// Flag images follow TEX_INDIA_FLAG in team index order. Country names are 25-pixel rows
		// in one texture, clipped by the group.
		gui.DrawTexture(740,215,150,83,IMAGE_TYPE.TEX_INDIA_FLAG + GameManager.SharedInstance.playerTeamIndex);
		gui.BeginGroup(440,243,201,25,"");
		gui.DrawTexture(0,-25*GameManager.SharedInstance.playerTeamIndex,201,200,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
		gui.EndGroup();
		
		gui.DrawTexture(740,305,150,83,IMAGE_TYPE.TEX_INDIA_FLAG + GameManager.SharedInstance.opponentTeamIndex);
		gui.BeginGroup(440,333,201,25,"");
		gui.DrawTexture(0,-25*GameManager.SharedInstance.opponentTeamIndex,201,200,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
		gui.EndGroup();
		if(playerWinToss)
		{
			gui.Label(420,418,500,200,"You have won \n    the toss, \n choose to.... ", 25, Color.white);
			
			if(gui.Button(  					752, 					404,							147,
						42, 						IMAGE_TYPE.BTN_TOSS_BATTING_NORMAL, 
						IMAGE_TYPE.BTN_TOSS_BATTING_ACTIVE))
			{
				// Stored first and read back, so PlayerPrefs and the field agree before Init reads
				// it again.
				PlayerPrefs.SetInt("isPlayerBatting",1);
				isPlayerBatting 		= PlayerPrefs.GetInt("isPlayerBatting") == 0? false :true;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
			
			gui.Label(812,448,50,35,"or", 23, Color.white);
			if(gui.Button(  					752, 					484,							147,
						42, 						IMAGE_TYPE.BTN_TOSS_BOWLING_NORMAL, 
						IMAGE_TYPE.BTN_TOSS_BOWLING_ACTIVE))
			{
				PlayerPrefs.SetInt("isPlayerBatting",0);
				isPlayerBatting 		= PlayerPrefs.GetInt("isPlayerBatting") == 0? false :true;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
			
			
		}else
		{
			gui.Label(260,363,500,200,"You lose the toss \nOpponent won and \nselected ", 25,Color.white,TextAnchor.MiddleCenter);
			if(opponentSelectToBat)
			{
				gui.Label(  								670, 					435,							261,
						58, "BATTING",30,Color.white,TextAnchor.MiddleCenter);
			}else
			{
				gui.Label(  								670, 					435,							261,
						58, "BOWLING",30,Color.white,TextAnchor.MiddleCenter);
			}
		}
    }

    private void TargetScreeen()
    {
		
		gui.DrawTexture(0,0,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(108,156,749,352, IMAGE_TYPE.TEX_TARGET_SCREEN_BG);
		gui.DrawTexture(450,204,65,27,IMAGE_TYPE.TEX_INDIA_FLAG + (PlayerPrefs.GetInt("isPlayerBatting") == 1? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex));
		gui.BeginGroup(530,204,201,25,"");
		gui.DrawTexture(0,-25*(PlayerPrefs.GetInt("isPlayerBatting") == 1? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex),201,200,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
		gui.EndGroup();
		gui.Label(430,233,450,200,"Need "+TargetRuns+" runs \n to \nwin the match",24,Color.white,TextAnchor.MiddleCenter);
     
		if(gui.Button(  						690, 					575,							169,
						43, 						IMAGE_TYPE.BTN_PLAY_NORMAL, 
						IMAGE_TYPE.BTN_PLAY_ACTIVE))
		{
			#region Start batsman select screen
			stopCoroutine				=	true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			#endregion
		}
    }
	/*
	 * Method : startBatsMenSelectScreen()
	 * Usage  : Activate the Batsman select Screen
	 */
	private void startBatsMenSelectScreen() {
	}
    
    private void bowlerReturnBack()
    {
        if (gui.Button(   							8,                        580,                        169,
                                                    43,                       IMAGE_TYPE.BTN_SKIP_NORMAL,
                                                    IMAGE_TYPE.BTN_SKIP_ACTIVE))
        {
            // End banners if any, Bowling impact Batsman for 0.4 seconds
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			
			// Use bowling impact to stop the CheerGirls
			stopCoroutine				=	true;
			StopAllCoroutines();
			
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
        }
    }
    
    /*
	 * Method : showPitch()
     * Usage  : Start the game draw pitch at very begining and wait until tap  Camera pans from BowlerSide to BatsMan Side
     */
    public void showPitch()
    {
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
		
		if(isPlayerBatting){
			BallIndicatorScript.SharedInstance.isSoundEnable	=	false;
		}
		if (Input.GetMouseButtonDown (0)) 
        {
            setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY	);
			moveUpRunRate();
        }
		// The tap prompt only appears once the camera pan animation has finished.
		if(!Camera.mainCamera.GetComponent<Animation>().isPlaying && SharedInstance.isPlayerBatting)
		{
			gui.DrawTexture(396,562,216,40,IMAGE_TYPE.TEX_TAP_TO_PLAY);
			BallIndicatorScript.SharedInstance.isSoundEnable	=	false;
		}else if(!isPlayerBatting){
			BallIndicatorScript.SharedInstance.isSoundEnable	=	true;
		}
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.3f, true);
    }
    
    /*
	 * Method : readyToPlay()
     * Usage  : Nothing much done here, just waitng for players orders for BatLoft, Bowling side!!!!
     */
    public void readyToPlay()
    {
		// The run buttons show only while the player bats and has run 3 or fewer. toggleRunButton
		// makes the take and cancel buttons alternate.
		if(takeRunDecision && isPlayerBatting && BatsmanScript.SharedInstance.RunningRuns <= 3 && !use_Power_VampireBatsMan)
		{
			if(Screen.width > 1024){ //iPad
				if(toggleRunButton == false && gui.Button(  	790,		228,		163, 90,
								IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,
								IMAGE_TYPE.BTN_CANCEL_ACTIVE))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton	= true;
				}
			} else { //iPhone
				if(toggleRunButton == false && gui.Button(  	790,		228,		163, 90,
								IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,
								IMAGE_TYPE.BTN_CANCEL_ACTIVE))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton	= true;
				}				
			}
			if(Screen.width > 1024){ //iPad
				if(toggleRunButton && gui.Button(  		856,		228,		63, 90,
								IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,
								IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton	= false;
				}
			} else { //iPhone
				if(toggleRunButton && gui.Button(  		856,		228,		63, 90,
								IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,
								IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton	= false;
				}				
			}
		}else if(AIRunDecision && !isPlayerBatting && BatsmanScript.SharedInstance.insideCrease && BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine){
						BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
				}
    }
    
    /*
	 * Method : setGamePlay()
     * Usage  : To set the required parameters for In Game PLay
     */
    public void setGamePlay()
    {
		setCurrentInGameStateTo	(	INGAME_STATES.SET_BALL_CURSOR	);
    }

    
    /*
	 * Method : setBallCursor()
     * Usage  : For BALL STATE -> SET_BALL_CURSOR
     */
    public void setBallCursor()
    {
		BallIndicatorScript.SharedInstance.setBallCursor();
	}
    /*
	 * Method : setBowlingSpeed()
     * Usage  : For BALL STATE -> SET_BOWLING_SPEED
     */
    public void setBowlingSpeed()
    {
		BallIndicatorScript.SharedInstance.setBowlingSpeed();
    }
    
    /*
	 * Method : setSpinDirection()
     * Usage  : For BALL STATE -> SET_SPIN_DIRECTION
     */
    public void setSpinDirection()
    {
		BallIndicatorScript.SharedInstance.SetSpinDirection();
    }
    
    /*
	 * Method : startBowling
     * Usage  : For BALL STATE -> RUN
     */
	public void startBowling(){
		
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.2f, true);
	}
	/*
	 * Method : enterngGround()
	 * Usage  : Activate before start of the match and  
	 * 			Batsman enters the ground, skip button call is "BatsManOnGUI()" => BATSMAN_ENTRIES_GROUND
     */
	public void EnteringGroundState()
    {
			if(gui.Button(	745, 						590, 			169, 
							43, 						IMAGE_TYPE.BTN_SKIP_NORMAL, 
							IMAGE_TYPE.BTN_SKIP_ACTIVE))
			{
				Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
				GameManager.SharedInstance.selectBowler = true;
					 
				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
				
				GameManager.SharedInstance.stopAllCoroutine			=	true;
				GameManager.SharedInstance.StopAllCoroutines();
                GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
				MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.5f,transform);
			}
    }
	
	/*
	 * Method : ExitGround()
	 * Usage  : This will be called after the batsman is out, Batsman exits ground with different out status
	 * 			Bastman exits ground and waits till SKIP Button, Call is from BatsManOnGUI() => BATSMAN_EXIT_GROUND
	 */
	void ExitGround(){
		if(gui.Button(	745, 						590, 			169, 
				43, 						IMAGE_TYPE.BTN_SKIP_NORMAL, 
						IMAGE_TYPE.BTN_SKIP_ACTIVE))
		{
            BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			GameManager.SharedInstance.selectBatsman = true;
			GameManager.SharedInstance.stopAllCoroutine			=	true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
			
			// 8-May-2013: Call the function to Generic match end check
			if(GameManager.SharedInstance.WicketCount >= TotalWicketsforPlay){
				CheckGameStatus();
			}
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,0.5f,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.5f,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.5f,Umpire.SharedInstance.transform);
		}
	}
    
    /*
	 * Method : showCheerGirls()
     * Usage  : To start CheerGirls and popup SKIP button
     */
    private void showCheerGirls()
    {
        if (gui.Button(   							745,                      590,                        169,
                                                    43,                       IMAGE_TYPE.BTN_SKIP_NORMAL,
                                                    IMAGE_TYPE.BTN_SKIP_ACTIVE))
        {
            stopCoroutine				=	true;
			StopAllCoroutines();
			MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,0.5f,CheerGirls.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,0.5f,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.5f,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,0.5f,Umpire.SharedInstance.transform);
			
			
			
			GameManager.SharedInstance.stopAllCoroutine			=	true;
			GameManager.SharedInstance.StopAllCoroutines();
			
			//Only when player is batting and wicket is taken only player has to get out. Opponent never gets out atleast once.
			if(BatsmanScript.SharedInstance.isBatsManOut){
				SharedInstance.setCurrentInGameStateTo(BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out" ? (INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE) : (INGAME_STATES.BATSMAN_EXIT_GROUND		));
			}else{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);	
			}

        }
    }
	
	/*
	 * Method : dissppointment()
	 * Usage  : Show BowledOut Screen and wait for Continue button.
	 */
	private void dissapointMent(){
		if (gui.Button(   							8,                        580,                        169,
                                                    43,                       IMAGE_TYPE.BTN_SKIP_NORMAL,
                                                    IMAGE_TYPE.BTN_SKIP_ACTIVE))
        {
            Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
        }
	}
    
    /*
	 * Method : bowlerSelectScreen()
     * Usage  : Activate only once bowling stock is over, to select 
     * 			5 new bowlers randomly, method is in GameManager
     */
    private void bowlerSelectScreen()
    {
    }
    /*
	 * Method : batsmanSelectScreen()
     * Usage  : Activate only once batsman is out, to select new batsman
     * 			for bowlers and new fielders randomly, method is in GameManager
     */
	private void batsmanSelectScreen(){

	}
    
    /*
	 * Method : inningEnd()
     * Usage  : Activate only inning is ended and wait to call inning change.
     */
    private void inningEnd()
    {
		
    }
	
	/*
	 * Method : matchEnd()
	 * Usage  : Activate only Match is end and wait to call game change results save.
	 */
	private void matchEnd(){
		
	}
	
	/*
	 * Method : bowlingTutorial()
	 * Usage  : Display bowling Tutorial once at the begining		
	 */
	private void bowlingTutorial(){
		
		gui.DrawTexture(0,0,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_TUTORIAL_BOWLING);
		if (gui.Button(   							8,                        580,                        169,
                                                    43,                       IMAGE_TYPE.BTN_SKIP_NORMAL,
                                                    IMAGE_TYPE.BTN_SKIP_ACTIVE))
        {
            setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
        }
	}
	
	/*
	 * Method : battingTutorial()
	 * Usage  : Display batting Tutorial once at the begining		
	 */
	private void battingTutorial(){
		
		gui.DrawTexture(0,0,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_TUTORIAL_BATTING);
		if (gui.Button(   							8,                        580,                        169,
                                                    43,                       IMAGE_TYPE.BTN_SKIP_NORMAL,
                                                    IMAGE_TYPE.BTN_SKIP_ACTIVE))
        {
            setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
        }
	}
	/*
	 * Method : MatchResult_PopUp()
	 * Usage  : Display Match result and wait for user to press Ok button to continue to rest of the match.
	 */
	private void MatchResult_PopUp(){
		gui.DrawTexture(0,0,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_GAME_OVER_BG);
		gui.Label(275,190,390,280,"You have Scored \n"+CurrentMatchRuns+" Runs in "+NoOfBalls+" Balls ",24,Color.white,TextAnchor.MiddleCenter);
		// This runs on every GUI call while the popup is open, so the event is logged again each
		// frame.
		FlurryIntegration.SharedInstance.LogEventsFlurry("Match Runs ::"+CurrentMatchRuns + " in "+ NoOfBalls +" Balls ");
		
		if (gui.Button(   							551,                        439,						136,
                                                    58,                       IMAGE_TYPE.BTN_OK_NORMAL,
                                                    IMAGE_TYPE.BTN_OK_ACTIVE))
        {
           // CheckGameDecision guards itself with MatchEnd, so pressing OK again does nothing.
           CheckGameDecision();
        }
	}
}
