/*
 * GameManager is a scene-persistent MonoBehaviour that runs the game's menu and screen flow. Start
 * loads fixed team data and saved progress from PlayerPrefs, registers one drawing method per
 * GAME_STATE with GameStates, and opens the main menu. From then on, the method for the current
 * state draws its screen through gui and switches state when its buttons are pressed. Match
 * settings picked in the menus (teams, overs, wickets, difficulty, ground) are written to
 * PlayerPrefs before the InGame scene loads, and InGamecontroller, BatsmanScript and BowlerScript
 * work with the same shared fields. Tournament progress is also kept in PlayerPrefs: the round,
 * the win count, the 4x4 group points table and the semifinal and final opponent picks.
 * setGameStateAfter schedules a delayed state switch, which the stopAllCoroutine flag, the current
 * state or a later StopAllCoroutines call can suppress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    private const float inertiaDuration = 0.5f;
    public Transform myTransform;
    public Color myBlueColor;
    public Color myChocklateColor;
    public bool ResetDataBase;
    public float StartTime;
    /// <summary>
    /// Cache for the SharedInstance property, filled on first access by a scene search. It is
    /// separate from the static current set in Awake.
    /// </summary>
    private static GameManager _instance;
    public WWW www;
    public string URL;
    /// <summary>
    /// When true, a pending StateDelay finishes its wait but does not apply its state change.
    /// setGameStateAfter clears the flag each time it schedules a new delay.
    /// </summary>
    public bool stopAllCoroutine;
    public int TotalCoinsEarned;
    public int playerTournamentRoundIndex;
    public int playerTournamentWinCount;
    public int TourGroundIndex;
    public bool isPlayingTournament;
    public bool isPlayerInGroupA;
    /// <summary>
    /// Rectangle chosen in setGameData from the screen width. It is fixed at 570x410 on screens up
    /// to 1024 wide and scaled by the Constants custom size ratio above that.
    /// </summary>
    private Rect touchZone;
    public bool isLoading;
    public int GroundIndex;
    public int DifficultyIndex;
    public int OverIndex;
    public int WicketIndex;
    /// <summary>
    /// While true, GroupsPointTable and Tour_Teams_Match draw the continue-with-same-team popup on
    /// top, and the points-table Back and Continue buttons ignore clicks. Both popup answers clear
    /// it.
    /// </summary>
    private bool Tournament_PopUp_Flag;
    /// <summary>
    /// Index into TEAMS of the team the player picked for the tournament. setTournamentParameters
    /// persists it under the same key name, and setGameData reloads it.
    /// </summary>
    private int TournamentplayerTeamIndex;
    public int Group_A_Index;
    public int Group_B_Index;
    /// <summary>
    /// Index into TEAMS of the current tournament opponent. GetTournamentOpponentTeam fills it from
    /// the fixture table for group rounds, or from the persisted semifinal or final pick.
    /// </summary>
    private int TournamentOppenentTeamIndex;
    /// <summary>
    /// Row in GroupTable and position in the player's own group list (0 to 3) for the player's
    /// team. opponentTeamGroupindex is the same for the current opponent.
    /// </summary>
    public int playerTeamGroupIndex;
    public int opponentTeamGroupindex;
    /// <summary>
    /// Per-team horizontal offset for the star marker on the points table, indexed by
    /// TournamentplayerTeamIndex. It therefore needs at least eight entries, assigned outside this
    /// class.
    /// </summary>
    public int[] Astrix;
    public int TempX;
    public int TempY;
    public int teamMember;
    public int PlayerCurrentIndex;
    /// <summary>
    /// Scoreboard snapshots of the batting and bowling sides, created on first draw of ScoreBoard
    /// and set back to null by its Back button so the next visit copies them again.
    /// </summary>
    private Player_Details[] TempBattingTeam;
    private Player_Details[] TempBowlingTeam;
    private bool Store_Bowling_Tab;
    private bool Store_Buy_Coins_Tab;
    /// <summary>
    /// Product chosen in the store tab, cast from the row index. It is read by PopUp_Confirmation
    /// when the player confirms a purchase.
    /// </summary>
    public STORE currentSelectedStore;
    /// <summary>
    /// Store popup flags. store and PopUp_Confirmation use them to show one popup at a time and to
    /// block row and Back clicks while one is open.
    /// </summary>
    private bool store_popup;
    /// <summary>
    /// Coin-pack row whose Buy button was pressed, or -1 when the confirmation is for an unlockable
    /// product. PopUp_Confirmation unlocks an item only when it is -1.
    /// </summary>
    public int InApp_CoinsPack_Index;
    public bool store_popup_success;
    public bool store_popup_insufficient_coins;
    public bool store_popup_Not_Succesfull;
    public GUISkin V_Slider_skin;
    /// <summary>
    /// State for the achievements scroll list. DoWindow and TouchToRowIndex share scrollPosition,
    /// numRows, rowSize and the margins.
    /// </summary>
    private float vSliderValue1;
    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    public Vector2 scrollPosition;
    private Rect windowRect;
    public int numRows;
    public Vector2 rowSize;
    public Vector2 windowMargin;
    public Vector2 listMargin;
    private Player_Details playerObject;
    /// <summary>
    /// Screen y of the highlight plate for the non-striking batsman. It is always firstRowY plus 34
    /// times RunnerIndex.
    /// </summary>
    public int Runner_Selected_plate_y;
    public int RunnerIndex;
    /// <summary>
    /// Chooses the screen after batsman selection: when true, the bowler selection screen follows;
    /// otherwise play resumes directly.
    /// </summary>
    public bool OverChange;
    public int BowlerIndex;
    /// <summary>
    /// Call counter for the blinking highlight on computer-side selection screens. It counts 0 to
    /// 14, and the plate is skipped on the call that resets it, so it shows on 14 of every 15
    /// calls.
    /// </summary>
    private int timer;
    /// <summary>
    /// Top performers for the innings summary. InningsEnd rebuilds both lists only while both are
    /// null, and its Continue button nulls them again.
    /// </summary>
    public List<Player_Details> playerSortedBattingTeamList;
    public List<Player_Details> playerSortedBowlingTeamList;
    public int Xpos;
    public int Ypos;
    public int WidhtTEX;
    public int HieghtTEX;
    public bool isMatchDraw;
    public bool isPlayerTeamWin;
    public bool isPlayerBatting;
    public bool isBattingOnly;
    public bool isBowlingOnly;
    public bool isBattingBowling;
    public int CurrentMatchRuns;
    public int TargetRuns;
    public int WicketCount;
    public int CurrentCoinsEarned;
    public bool isYouWin;
    public GameObject Cheergirls;
    public GameObject stadium;
    public GameObject YouWin_Plane;
    public GameObject FadeOut;
    public GameObject LoseGround_Camera;
    public GameObject LoseTexture_Camera;
    public GameObject WinTexture_Camera;
    public GameObject YouWin_CheerGirl_Camera;
    public GameObject TieTexture_Camera;
    public float NoOfBalls;
    /// <summary>
    /// Best run totals for 3-, 5- and 10-wicket matches, mirrored from PlayerPrefs keys of the same
    /// names by GetHighScore.
    /// </summary>
    public int no_oldMatchRuns;
    public int no_oldMatchRunsfiveWickets;
    public int no_oldMatchRunsTenWickets;
    private bool TournamentLoseFlag;
    /// <summary>
    /// GroupTable rows of the two other teams in the player's group that do not face the player
    /// this round. setGroupTablePoints simulates their results.
    /// </summary>
    public int otherGroupTeam_1;
    public int otherGroupTeam_2;
    /// <summary>
    /// Team data keyed by the upper-case names in TEAMS. Each value holds eleven '#'-separated
    /// entries in batting order, so entry position equals PlayerId in GetTeamInfo.
    /// </summary>
    private Dictionary<string, string> Team = new Dictionary<string, string>();
    private Dictionary<string, string> BatsMan_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Average = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
    /// <summary>
    /// Team order used everywhere: an index 0 to 7 into this list also selects the flag through
    /// flagTexture and the name strip in the country-name sprite sheets, so the order must match
    /// the artwork.
    /// </summary>
    public ArrayList TEAMS = new ArrayList();
    /// <summary>
    /// overs and OversLimit are read with the same OverIndex, and wickets and WicketsLimit with the
    /// same WicketIndex. For example, OverIndex 2 gives 10 overs with OverLimit 3, and WicketIndex
    /// 1 gives 5 wickets with wicketLimit 2.
    /// </summary>
    private int[] overs = new int[] { 3, 5, 10, 20, 50 };
    private int[] OversLimit = new int[] { 1, 2, 3, 4, 10 };
    private int[] wickets = new int[] { 3, 5, 10 };
    private int[] WicketsLimit = new int[] { 1, 2, 3 };
    /// <summary>
    /// Per-team tournament fixtures: entries 0 to 2 are the group opponents for rounds 0 to 2, and
    /// entries 3 to 5 are the grounds for those rounds. For INDIA in round 1 that is WEST INDIES at
    /// BRIT OVAL.
    /// </summary>
    private Dictionary<string, string> Matches = new Dictionary<string, string>();
    /// <summary>
    /// Ground order; TourGroundIndex and GroundIndex index into it and into the ground-name sprite
    /// sheet.
    /// </summary>
    public ArrayList GROUND = new ArrayList();
    /// <summary>
    /// Default quick-match teams, WEST INDIES against AUSTRALIA in TEAMS order, changed by the
    /// arrows on SelectTeam.
    /// </summary>
    public int playerTeamIndex = 3;
    public int opponentTeamIndex = 4;
    /// <summary>
    /// Tournament groups. Group_A holds TEAMS indices 4 to 7 and Group_B holds indices 0 to 3, each
    /// in TEAMS order, which GroupsPointTable relies on when it draws name strips by TEAMS index.
    /// </summary>
    public ArrayList Group_A = new ArrayList();
    public ArrayList Group_B = new ArrayList();
    public List<Player_Details> PlayerTeam = new List<Player_Details>();
    public List<Player_Details> OpponentTeam = new List<Player_Details>();
    /// <summary>
    /// Layout values for the points table: rows are 68 px apart, and each group's name column
    /// starts from its own base y.
    /// </summary>
    private int groupRowHeight = 68;
    private int groupANamesBaseY = 33;
    private int groupBNamesBaseY = 302;
    /// <summary>
    /// Points table for the player's group. Row is the team's position in its group, and the
    /// columns, as setGroupTablePoints fills them, are wins, losses, draws and points. It is stored
    /// under keys "GroupTable" plus row plus column, so row 2 column 3 is "GroupTable23".
    /// </summary>
    public int[,] GroupTable = new int[4, 4];
    /// <summary>
    /// Screen y of the first player row on the scoreboard and selection screens. Rows are 34 px
    /// apart, so PlayerId 3 sits at 146 + 102 = 248.
    /// </summary>
    private int firstRowY = 146;
    private bool battingScoreBoard = true;
    private bool Store_Batting_Tab = true;
    /// <summary>
    /// Parallel store arrays indexed by the STORE value: 0 to 3 appear on the batting tab and 4 to
    /// 6 on the bowling tab. Each product name is also its PlayerPrefs key, where 0 means locked.
    /// </summary>
    public string[] StoreProducts = new string[] { "SPRING BAT", "VAMPIRE BATSMAN", "BAT MAD UMPIRE", "JUMP TO SEMIFINAL", "FIRE BALL", "SPEED BALL", "BALL MAD UMPIRE" };
    private string[] StoreProductDetails = new string[] { "Batsman Must Hit a six", "Batsman must Hit the ball for a Four", "Umpire gives decision in Batsman favour", "Direct jump to Semifinal of a Tournament", "Bowler must get a wicket", "Bowler should bowl with maximum speed", "Umpire gives decision in Bowler favour" };
    public int[] StoreCoinsDetails = new int[] { 1500, 3500, 5000, 10000, 1500, 3500, 5000 };
    public int[] StoreCoinsBuyValue = new int[] { 1500, 3500, 5000, 10000, 1500, 3500, 5000 };
    /// <summary>
    /// Price text shown beside the four coin packs on the Buy Coins tab, one entry per pack.
    /// </summary>
    public string[] StoreBuyProducts = new string[] { "0.0", "0.0", "0.0", "0.0" };
    private string currencySymbol = "$";
    private string[] IN_App_Ids = new string[] { "YOUR_COINPACK_PRODUCT_ID_1", "YOUR_COINPACK_PRODUCT_ID_2", "YOUR_COINPACK_PRODUCT_ID_3", "YOUR_COINPACK_PRODUCT_ID_4" };
    private bool Achievement_Batting_Tab = true;
    /// <summary>
    /// Parallel achievement arrays with 26 entries. The first 13 are listed on the batting tab and
    /// entries 13 to 25 on the bowling tab. Each title doubles as its PlayerPrefs key, where 0
    /// means locked.
    /// </summary>
    public string[] AchievementIcons = new string[] { "THREESOME", "BOUNDARY LOVER", "SIXY HITTER", "SUPERMAN", "ROLLING BALLS", "RUNNING SUCCESFULLY", "CHARGED", "NO MERCY", "MR.SPEEDY", "FAST AND FURIOUS", "RUN MACHINE", "THE RUN COLLECTOR", "THE CHAMPION", "WICKET HUNGRY", "HATRICK", "BALL WIZARD", "FOURSOME", "WICKET MACHINE", "WICKET CENTURY", "WICKET GREDDY", "NO STOPPING!", "BOWLED BY A MAIDEN!", "MAIDEN LOVER", "MAIDEN THREESOME", "DEMOLISHER!", "DEADLY STRIKE!" };
    public string[] AchievementIconsDetail = new string[] { "Score 3 boundaries in an Over", "Score 6 boundaries in an Over", "Score 3 Sixes in an Over", "Score 6 Sixes in an Over", "Score more than 20 Runs in an Over", "Score more than 30 Runs in an Over", "Score a Half Century in 20 balls", "Score a Half Century in 10 balls", "Score a Century in 40 balls", "Score a Century in 25 balls", "Score a Total of 500 Runs", "Score a Total of 2000 Runs", "Collect all Gold Achievements", "Get 3 wickets in same over", "Get a Hat-Trick of wickets", "Get a double Hat-Trick", "Get 4 wickets in same over", "Get a total of 70 wickets in a Tournament", "Get a total of 100 wickets", "Get a total of 200 wickets", "Get a total of 500 wickets", "Bowl a maiden", "Bowl 2 maiden overs consecutively", "Bowl 3 maiden overs consecutively", "Bowled a maiden over with a Hat-Trick", "Get the opponents all out in 10-20 runs" };
    public string[] AchievementIds = new string[] { "serialhitter", "boundaryblaster", "powerhitter", "thunderblade", "ballblaster", "goldenover", "quickhitter", "raisethebat", "runmachine", "masterblaster", "littlemaster", "blademaster", "godofcricket", "thedesolator", "batsmensdilemma", "batsmensnightmare", "thewreckingball", "masteroftheball", "wicketslayer", "wicketmaster", "thegoldenhand", "raisetheball", "thebowlonator", "dotking", "bowlgoldenover", "nuker" };
    private int selected = -1;
    public bool Achievement_Btn_Flag = true;
    /// <summary>
    /// Y value restored to 850 when AboutUs is left or when the value falls below -1500.
    /// </summary>
    public float Yposition = 850f;
    private bool Help_batting_Tab = true;
    /// <summary>
    /// Scratch list of selectable players, rebuilt by the selection screens during their one-time
    /// setup and then cleared and set to null.
    /// </summary>
    public ArrayList Player_Available = new ArrayList();
    public int BatsMan_Selected_plate_y = 147;
    public int Bowler_Selected_plate_y = 147;
    public int BatsManIndex = 2;
    /// <summary>
    /// One-shot flags: while true, the next draw of the batsman or bowler selection screen runs its
    /// setup, picking a default or computer choice. The screen clears the flag, and its Play or
    /// Continue button sets it again.
    /// </summary>
    public bool selectBatsman = true;
    public bool selectOpener = true;
    public bool selectBowler = true;
    /// <summary>
    /// Per-bowler and per-batsman limits derived from the OversLimit and WicketsLimit tables when a
    /// match starts; the defaults match index 1 of each table.
    /// </summary>
    public int OverLimit = 2;
    public int wicketLimit = 2;
    private bool updatePlayerTournamentRoundIndex = true;
    /// <summary>
    /// Mixed-case team names in the same order as TEAMS, used only to build the match result
    /// message.
    /// </summary>
    private string[] Teams_lowerCase = new string[] { "India", "Pakistan", "South Africa", "West Indies", "Australia", "England", "New Zealand", "Sri Lanka" };

    /// <summary>
    /// The instance kept across scene loads. Awake sets it and destroys any later copy.
    /// </summary>
    public static GameManager current = null;

    public void Awake()
    {
        // A second GameManager, for example one in a reloaded MainMenu scene, destroys its own
        // object so the first instance and its state survive.
        if (current != null && current != this)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            current = this;
            myTransform = transform;
        }
        // Makes sure the GUIManager component sits on the same object as this manager.
        if (myTransform.gameObject.GetComponent<GUIManager>() == null)
        {
            myTransform.gameObject.AddComponent<GUIManager>();
        }
    }

    /// <summary>
    /// Returns the cached instance or searches the scene with FindObjectOfType on first use. It is
    /// not tied to current, so it returns whichever GameManager the search finds first.
    /// </summary>
    public static GameManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            }
            return _instance;
        }
    }

    private void Start()
    {
        // Data setup must run before state registration and before the main menu first draws,
        // because the menus read TEAMS, the dictionaries and the persisted tournament values.
        setGameData();
        StartTime = Time.time;
        RegisterGameStates();
        // One-time request sent per install: the "senddata" key is created first, so later
        // launches skip it. The request includes the device's unique identifier, and its response
        // is never awaited or read.
        if (!PlayerPrefs.HasKey("senddata"))
        {
            PlayerPrefs.SetString("senddata", "");
            string analyticsUrl = "http://203.0.113.29:8080/analytics/track.php?app_id=YOUR_APP_ID&devices_id=" + SystemInfo.deviceUniqueIdentifier + "&lat=0&lng=0&parameter1=googleplay";
            WWW analyticsRequest = new WWW(analyticsUrl);
        }
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
    }

    /// <summary>
    /// Schedules a state change after sec seconds. Screens that later call StopAllCoroutines, such
    /// as the Play and Continue buttons on the selection screens, cancel the pending change.
    /// </summary>
    public void setGameStateAfter(GAME_STATE state, float sec)
    {
        stopAllCoroutine = false;
        StartCoroutine(StateDelay(state, sec));
    }

    /// <summary>
    /// Runs after the delay and applies side effects before the state switch. The points table gets
    /// fresh tournament parameters first, and the selection screens re-arm their select flags.
    /// </summary>
    private IEnumerator StateDelay(GAME_STATE state, float sec)
    {
        yield return new WaitForSeconds(sec);
        if (state == GAME_STATE.GROUP_POINTS_TABLE)
        {
            setTournamentParameters();
        }
        // When either the current or the target state is a player selection screen, both select
        // flags are reset, and the in-game controller moves to BATSMAN_ENTERING_GROUND or
        // SHOW_PITCH depending on its showPlayerSelectScreenAtStart setting.
        if (GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN
            || state == GAME_STATE.BATSMAN_SELECT_SCREEN || state == GAME_STATE.BOWLER_SELECT_SCREEN
            || state == GAME_STATE.START_BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN)
        {
            selectBatsman = true;
            selectBowler = true;
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart ? INGAME_STATES.BATSMAN_ENTERING_GROUND : INGAME_STATES.SHOW_PITCH);
        }
        // The switch is skipped while the match decision screen is showing, so a late timer cannot
        // replace the result. It is also skipped when stopAllCoroutine has been set.
        if (GameStates.currentState != GAME_STATE.GAME_DECISION && !stopAllCoroutine)
        {
            GameStates.SetCurrent_State_TO(state);
        }
        // A delayed MAIN_MENU also reloads the MainMenu scene, except while the trophy screen is
        // current.
        if (state == GAME_STATE.MAIN_MENU && GameStates.currentState != GAME_STATE.SYTAREX_TROPHY)
        {
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Builds all static team, group, ground and fixture tables and then loads saved progress. The
    /// tables are filled with Dictionary.Add and ArrayList.Add, so calling this twice on one
    /// instance throws on the duplicate keys.
    /// </summary>
    public void setGameData()
    {
        BowlerIndex = 0;
        BatsManIndex = 2;
        selectOpener = true;
        myBlueColor = new Color(0f, 0.37f, 0.72f);
        myChocklateColor = new Color(0.15294118f, 0f, 0f);

        TEAMS.Add("INDIA");
        TEAMS.Add("PAKISTAN");
        TEAMS.Add("SOUTH AFRICA");
        TEAMS.Add("WEST INDIES");
        TEAMS.Add("AUSTRALIA");
        TEAMS.Add("ENGLAND");
        TEAMS.Add("NEW ZEALAND");
        TEAMS.Add("SRI LANKA");

        // Player names in batting order; the (C) suffix is part of the displayed name.
        Team.Add("INDIA", "V.KULHIN#G.GUMBIR#A.RAHENE#V.SEWAG#S.RENA#M.TEAWARY#R.JADAJAA#M.DHAUNI(C)#I.PAHTAHN#Y.SINGHA#Z.KHAHN");
        Team.Add("ENGLAND", "A.KUK(C)#I.BLE#K.PERTESON#J.RUHUT#E.MUGREN#J.TRAETE#J.BEESTAWR#K.BUPARAW#T.BRASNEK#S.FINEE#S.BRUODA");
        Team.Add("AUSTRALIA", "M.CNARK(C)#G.BELIN#S.WASITON#D.WAREN#A.FEENSHCH#S.MERCHA#T.PEAINIE#M.JONSHON#M.STEIRC#P.CONMES#B.HILFEHUSH");
        Team.Add("SRI LANKA", "U.THEARNGA#L.THEIMERNE#J.KULAUTNA#M.JAVAWERDANE#T.KAINDMB#D.CHANDH#A.MAHTTEW(C)#C.JAYAWENDHE#D.PRERA#T.PRERA#T.THASHERU");
        Team.Add("PAKISTAN", "I.FARHAN#I.NAGEER#A.SHAEEZAD#N.JAMIHSHED#M.HAUQ(C)#S.AAFIRIDI#A.SHAFAEQ#K.AMAKAL#U.GOEL#W.RIEAZAN#S.AJAVAL");
        Team.Add("SOUTH AFRICA", "G.SMIHTH#AB.VEIRLS#J.KALIN#H.AMDA#E.PALSUS(C)#C.MERLER#J.ONTAEING#D.ELZER#J.BETHN#M.DALENGAEW#L.TOTSEBIE");
        Team.Add("NEW ZEALAND", "M.GATELP#H.GETERFORD#D.FLEENS#R.TAILRE(C)#B.MACALMUM#K.WILLIANSN#N.MACLUM#J.ORAEMS#J.KRENKLEN#K.VEALS#T.BOUTT");
        Team.Add("WEST INDIES", "A.BURTH#J.CHENLRES#C.AYEL#D.GREVA#K.PAULLAR#M.SMULS#D.RAMIDEN#D.SHEIMY(C)#A.WRSALL#D.SMETCH#T.BQSET");

        Group_A.Add("AUSTRALIA");
        Group_A.Add("ENGLAND");
        Group_A.Add("NEW ZEALAND");
        Group_A.Add("SRI LANKA");
        Group_B.Add("INDIA");
        Group_B.Add("PAKISTAN");
        Group_B.Add("SOUTH AFRICA");
        Group_B.Add("WEST INDIES");

        // Batting hand per player: GetTeamInfo treats exactly "RH" as right-handed and any other
        // label as left-handed.
        BatsMan_Type.Add("INDIA", "RH#LH#RH#RH#LH#RH#LH#RH#LH#LH#RH");
        BatsMan_Type.Add("ENGLAND", "LH#RH#RH#RH#LH#RH#RH#RH#RH#RH#RH");
        BatsMan_Type.Add("AUSTRALIA", "RH#RH#RH#LH#RH#RH#RH#RH#LH#RH#RH");
        BatsMan_Type.Add("SRI LANKA", "LH#LH#RH#RH#LH#RH#RH#RH#RH#LH#LH");
        BatsMan_Type.Add("PAKISTAN", "LH#RH#RH#LH#LH#RH#RH#RH#RH#LH#RH");
        BatsMan_Type.Add("SOUTH AFRICA", "LH#RH#RH#RH#RH#LH#RH#LH#RH#RH#RH");
        BatsMan_Type.Add("NEW ZEALAND", "RH#LH#LH#RH#RH#RH#RH#LH#LH#RH#LH");
        BatsMan_Type.Add("WEST INDIES", "RH#RH#LH#RH#RH#RH#RH#RH#RH#RH#RH");

        // Per-player values kept as text, including the trailing f. Nothing in GetTeamInfo parses
        // them.
        Run_Rate.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
        Run_Rate.Add("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

        // Bowling arm per player, stored as text only; GetTeamInfo does not copy it into
        // Player_Details.
        Bowler_Type.Add("INDIA", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Left-Hand#Left-Hand");
        Bowler_Type.Add("ENGLAND", "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand");
        Bowler_Type.Add("AUSTRALIA", "Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
        Bowler_Type.Add("SRI LANKA", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
        Bowler_Type.Add("PAKISTAN", "Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
        Bowler_Type.Add("SOUTH AFRICA", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
        Bowler_Type.Add("NEW ZEALAND", "Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Left-Hand");
        Bowler_Type.Add("WEST INDIES", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");

        // Bowling style per player. GetTeamInfo maps only the exact labels "Fast", "Medium Fast"
        // and "Spin" to a BOWLER_TYPE; any other label, such as "No", leaves BowlerBowlingType
        // unassigned, and the selection screens leave out players whose type is NONE.
        Bowler_Bowling_Type.Add("INDIA", "No#No#No#Spin#Spin#Spin#Spin#No#MediumFast#Spin#Fast");
        Bowler_Bowling_Type.Add("ENGLAND", "No#No#No#No#No#No#Medium Fast#Spin#Fast#Fast#Fast");
        Bowler_Bowling_Type.Add("AUSTRALIA", "Spin#Medium Fast#Medium Fast#No#No#Spin#No#Fast#Fast#Fast#Fast");
        Bowler_Bowling_Type.Add("SRI LANKA", "No#No#No#No#No#No#Medium Fast#Medium Fast#Spin#Spin#Fast");
        Bowler_Bowling_Type.Add("PAKISTAN", "Spin#Spin#Spin#Spin#No#Spin#Spin#No#Fast#Fast#Spin");
        Bowler_Bowling_Type.Add("SOUTH AFRICA", "No#No#Medium Fast#No#Spin#Spin#Spin#Spin#Spin#Fast#Fast");
        Bowler_Bowling_Type.Add("NEW ZEALAND", "Spin#No#No#No#Medium Fast#Spin#Spin#Medium Fast#Fast#Fast#Fast");
        Bowler_Bowling_Type.Add("WEST INDIES", "Spin#No#Spin#Medium Fast#Medium Fast#Spin#No#Medium Fast#Fast#Medium Fast#Fast");

        // The saved ground is reset to the first ground on each launch; the tournament path later
        // overwrites it with TourGroundIndex.
        PlayerPrefs.SetInt("GroundIndex", 0);
        GROUND.Add("BRIT OVAL");
        GROUND.Add("EDGBASTON");
        GROUND.Add("SWALEC");

        Matches.Add("INDIA", "SOUTH AFRICA#WEST INDIES#PAKISTAN#SWALEC#BRIT OVAL#EDGBASTON");
        Matches.Add("PAKISTAN", "WEST INDIES#SOUTH AFRICA#INDIA#BRIT OVAL#EDGBASTON#EDGBASTON");
        Matches.Add("SOUTH AFRICA", "INDIA#PAKISTAN#WEST INDIES#SWALEC#EDGBASTON#SWALEC");
        Matches.Add("WEST INDIES", "PAKISTAN#INDIA#SOUTH AFRICA#BRIT OVAL#BRIT OVAL#SWALEC");
        Matches.Add("AUSTRALIA", "ENGLAND#NEW ZEALAND#SRI LANKA#EDGBASTON#EDGBASTON#BRIT OVAL");
        Matches.Add("ENGLAND", "AUSTRALIA#SRI LANKA#NEW ZEALAND#EDGBASTON#BRIT OVAL#SWALEC");
        Matches.Add("NEW ZEALAND", "SRI LANKA#AUSTRALIA#ENGLAND#SWALEC#EDGBASTON#SWALEC");
        Matches.Add("SRI LANKA", "NEW ZEALAND#ENGLAND#AUSTRALIA#SWALEC#BRIT OVAL#BRIT OVAL");

        // Editor-only wipe, active when ResetDataBase is ticked in the inspector. It clears
        // purchases, tournament progress, achievements, coins and tutorial flags.
        if (ResetDataBase && Application.isEditor)
        {
            PlayerPrefs.SetInt("SPRING BAT", 0);
            PlayerPrefs.SetInt("VAMPIRE BATSMAN", 0);
            PlayerPrefs.SetInt("BAT MAD UMPIRE", 0);
            PlayerPrefs.SetInt("FIRE BALL", 0);
            PlayerPrefs.SetInt("SPEED BALL", 0);
            PlayerPrefs.SetInt("BALL MAD UMPIRE", 0);
            PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
            PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
            PlayerPrefs.SetInt("playerTournamentWinCount", 0);
            for (int achievement = 0; achievement < AchievementIcons.Length; achievement++)
            {
                PlayerPrefs.SetInt(AchievementIcons[achievement], 0);
            }
            for (int product = 0; product < StoreProducts.Length; product++)
            {
                PlayerPrefs.SetInt(StoreProducts[product], 0);
            }
            PlayerPrefs.SetInt("TotalCoinsEarned", 0);
            // The table is zeroed in memory and then saved, so the zeros overwrite the stored
            // GroupTable keys before getGroupTableData reads them back.
            ResetGroupsPointTable();
            saveGroupTable();
            PlayerPrefs.SetInt("showBowlingTutorial", 0);
            PlayerPrefs.SetInt("showBattingtutorial", 0);
        }

        // Saved progress loads after the optional wipe, so a wipe is reflected immediately.
        getGroupTableData();
        TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        // Group membership is stored inverted: setTournamentParameters writes 0 for Group A and 1
        // for Group B. A missing key also reads as 0, which defaults the player to Group A.
        isPlayerInGroupA = PlayerPrefs.GetInt("isPlayerInGroupA") == 0;
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");

        // Above 1024 px wide, the touch area keeps a fixed origin but scales its 570x410 size by
        // the ratio of the real screen to the Constants custom size. At 1024 or less it stays at
        // its fixed design size.
        if (Screen.width > 1024)
        {
            touchZone = new Rect(700f, 244f, 570 * Screen.width / Constants.customWidth, 410 * Screen.height / Constants.customHeight);
        }
        else
        {
            touchZone = new Rect(306f, 122f, 570f, 410f);
        }
    }

    /// <summary>
    /// Binds each GAME_STATE to the method that draws that screen. GameStates.SetCurrent_State_TO
    /// only selects which bound method GameStates runs next.
    /// </summary>
    public void RegisterGameStates()
    {
        GameStates.RegisterStates(GAME_STATE.RALLETEC_LOGO, new CurrentState(Ralletec_Logo));
        GameStates.RegisterStates(GAME_STATE.SYTAREX_LOGO, new CurrentState(SYTAREX_Logo));
        GameStates.RegisterStates(GAME_STATE.LOADING, new CurrentState(Loading));
        GameStates.RegisterStates(GAME_STATE.SOUND_ONOFF, new CurrentState(SoundOnOff));
        GameStates.RegisterStates(GAME_STATE.SPLASH_SCREEN, new CurrentState(SplashScreen));
        GameStates.RegisterStates(GAME_STATE.MAIN_MENU, new CurrentState(MainMenu));
        GameStates.RegisterStates(GAME_STATE.SELECT_TEAM, new CurrentState(SelectTeam));
        GameStates.RegisterStates(GAME_STATE.OTHER_SELECTION, new CurrentState(OtherSelection));
        GameStates.RegisterStates(GAME_STATE.PLAY_MODE, new CurrentState(Playmode));
        GameStates.RegisterStates(GAME_STATE.GAMECENTER, new CurrentState(GameCenter));
        GameStates.RegisterStates(GAME_STATE.ABOUT_US, new CurrentState(AboutUs));
        GameStates.RegisterStates(GAME_STATE.HELP, new CurrentState(help));
        GameStates.RegisterStates(GAME_STATE.INGAME, new CurrentState(InGame));
        GameStates.RegisterStates(GAME_STATE.PAUSE_MENU, new CurrentState(PauseMenu));
        GameStates.RegisterStates(GAME_STATE.SCORE_BOARD, new CurrentState(ScoreBoard));
        GameStates.RegisterStates(GAME_STATE.STORE, new CurrentState(store));
        GameStates.RegisterStates(GAME_STATE.ACHIEVEMENTS, new CurrentState(Achievements));
        GameStates.RegisterStates(GAME_STATE.SELECT_TEAM_TOUR, new CurrentState(SelectTeamTour));
        GameStates.RegisterStates(GAME_STATE.GROUP_POINTS_TABLE, new CurrentState(GroupsPointTable));
        GameStates.RegisterStates(GAME_STATE.OTHER_SELECTIONTOUR, new CurrentState(OtherSelectionTour));
        GameStates.RegisterStates(GAME_STATE.INNINGS_END, new CurrentState(InningsEnd));
        GameStates.RegisterStates(GAME_STATE.PAUSE_TO_MAIN_MENU, new CurrentState(Pause_Main_Menu));
        GameStates.RegisterStates(GAME_STATE.MATCH_RESULT_POPUP, new CurrentState(MatchResult_PopUp));
        GameStates.RegisterStates(GAME_STATE.GAME_DECISION, new CurrentState(GameDecision));
        GameStates.RegisterStates(GAME_STATE.DISPLAY_HIGHSCORE, new CurrentState(DisplayHighScore));
        GameStates.RegisterStates(GAME_STATE.START_BATSMAN_SELECT_SCREEN, new CurrentState(StartBatsmanSelectScreen));
        GameStates.RegisterStates(GAME_STATE.BATSMAN_SELECT_SCREEN, new CurrentState(BatsmanSelectScreen));
        GameStates.RegisterStates(GAME_STATE.BOWLER_SELECT_SCREEN, new CurrentState(BowlerSelectScreen));
        GameStates.RegisterStates(GAME_STATE.POPUP_CONFIRMATION, new CurrentState(PopUp_Confirmation));
        GameStates.RegisterStates(GAME_STATE.POPUP_SUCCESS, new CurrentState(PopUP_Success));
        GameStates.RegisterStates(GAME_STATE.TOUR_TEAMS_MATCH, new CurrentState(Tour_Teams_Match));
        GameStates.RegisterStates(GAME_STATE.RELIANCE_PARTNER, new CurrentState(Reliance_Partner));
        GameStates.RegisterStates(GAME_STATE.RELIANCE_GAMES, new CurrentState(Reliance_Games));
        GameStates.RegisterStates(GAME_STATE.SYTAREX_TROPHY, new CurrentState(sytarex_Trophy));
    }

    private IMAGE_TYPE flagTexture(int teamIndex)
    {
        // This relies on the flag entries of IMAGE_TYPE being consecutive and in TEAMS order,
        // starting at TEX_INDIA_FLAG. For example, index 4 (AUSTRALIA) gives TEX_INDIA_FLAG + 4.
        return (IMAGE_TYPE)((int)IMAGE_TYPE.TEX_INDIA_FLAG + teamIndex);
    }

    /// <summary>
    /// Full-screen splash images, each drawn over the custom design resolution.
    /// </summary>
    private void Reliance_Partner()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_RELIANCE_PARTNER);
    }

    private void Reliance_Games()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_RELIANCE_GAMES);
    }

    private void sytarex_Trophy()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_ICC_TROPHY);
    }

    private void Ralletec_Logo()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_LOADING_RALLETEC_LOGO);
    }

    /// <summary>
    /// Bound to its state but draws nothing.
    /// </summary>
    private void SYTAREX_Logo()
    {
    }

    /// <summary>
    /// Shows the loading image until five seconds have passed since StartTime, then restarts the
    /// clock and moves to the sound prompt. StartTime is first set in Start.
    /// </summary>
    private void Loading()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_BG_LOADING);
        if (Time.time - StartTime >= 5f)
        {
            StartTime = Time.time;
            GameStates.SetCurrent_State_TO(GAME_STATE.SOUND_ONOFF);
        }
    }

    /// <summary>
    /// Both buttons lead to the splash screen; neither changes the sound setting here.
    /// </summary>
    private void SoundOnOff()
    {
        if (gui.Button(450f, 70f, 50f, 30f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, transform, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
        }
        if (gui.Button(570f, 70f, 50f, 30f, "On"))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
        }
    }

    /// <summary>
    /// Any left mouse press or tap on the splash moves to the main menu.
    /// </summary>
    private void SplashScreen()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Stops the menu music and marks loading before the scene switch; MainMenu clears isLoading
    /// again the next time it is drawn.
    /// </summary>
    private void LoadLevel(string LevelName)
    {
        MySound.StopSound(SOUND_CLIP.MAIN_MENU, 1f, Camera.main.transform);
        isLoading = true;
        Application.LoadLevel(LevelName);
    }

    /// <summary>
    /// Starts looping menu music with each call and draws Quick Match, Help and the sound toggle.
    /// The chosen state survives the scene load because this object is not destroyed.
    /// </summary>
    private void MainMenu()
    {
        MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, 1f, true);
        isLoading = false;
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_MENU_BG);
        // All three width branches draw the same layout. The last one also makes a transparent
        // 100x90 area around the toggle report true to setSoundMode while it is clicked.
        if (Screen.width == 1024 || Screen.width == 2048)
        {
            if (gui.Button(576f, 390f, 368f, 62f, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            }
            if (gui.Button(576f, 476f, 368f, 62f, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
            }
            MySound.SharedInstance.setSoundMode(gui.ToggleButton(880f, 13f, 68f, 40f, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));
        }
        else if (Screen.width > 1024)
        {
            if (gui.Button(576f, 390f, 368f, 62f, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            }
            if (gui.Button(576f, 476f, 368f, 62f, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
            }
            MySound.SharedInstance.setSoundMode(gui.ToggleButton(880f, 13f, 68f, 40f, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));
        }
        else
        {
            if (gui.Button(576f, 390f, 368f, 62f, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            }
            if (gui.Button(576f, 476f, 368f, 62f, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE, null, ""))
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
            }
            MySound.SharedInstance.setSoundMode(gui.ToggleButton(880f, 13f, 68f, 40f, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON)
                || gui.Button(860f, 10f, 100f, 90f, "", GUIStyle.none));
        }
    }

    /// <summary>
    /// Quick-match setup: picks the player and opponent teams (never the same one) and the wicket
    /// count, then starts a batting-only match.
    /// </summary>
    private void SelectTeam()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(31f, 171f, 904f, 349f, IMAGE_TYPE.TEX_SELECT_TEAM_BG);
        gui.DrawTexture(682f, 183f, 228f, 40f, IMAGE_TYPE.TEX_QUICKPLAY);
        gui.DrawTexture(878f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);

        // Shows one 29-px row of the country-name sheet by clipping a group and shifting the
        // texture up by 29 times the team index; index 3 shows the strip from y 87 to 116.
        gui.BeginGroup(600f, 275f, 226f, 29f, "");
        gui.DrawTexture(0f, -29 * playerTeamIndex, 226f, 232f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
        gui.EndGroup();

        if (gui.Button(524f, 272f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, null, "") || gui.Button(524f, 272f, 50f, 50f, "", GUIStyle.none))
        {
            // Steps back and skips the opponent's team. Below 0 it wraps to 7, stepping down once
            // more if 7 is the opponent. For example, with the opponent at 7 and the player at 0,
            // a left click gives -1, then 7 is taken, so the player ends on 6.
            playerTeamIndex--;
            if (playerTeamIndex == opponentTeamIndex)
            {
                playerTeamIndex--;
            }
            if (playerTeamIndex < 0)
            {
                int team = 7;
                for (; team == opponentTeamIndex && team >= 0; team--)
                {
                }
                playerTeamIndex = team;
            }
        }
        if (gui.Button(862f, 272f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE, null, "") || gui.Button(862f, 272f, 50f, 50f, "", GUIStyle.none))
        {
            // Mirror of the left arrow: steps forward, skips the opponent, and wraps past 7 to 0,
            // or to 1 if the opponent holds 0.
            playerTeamIndex++;
            if (playerTeamIndex == opponentTeamIndex)
            {
                playerTeamIndex++;
            }
            if (playerTeamIndex > 7)
            {
                int team = 0;
                for (; team == opponentTeamIndex && team <= 7; team++)
                {
                }
                playerTeamIndex = team;
            }
        }

        // Opponent picker, with the same skip and wrap rules as the player picker but with the
        // roles swapped.
        gui.BeginGroup(600f, 368f, 226f, 29f, "");
        gui.DrawTexture(0f, -29 * opponentTeamIndex, 226f, 232f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
        gui.EndGroup();

        if (gui.Button(524f, 365f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, null, "") || gui.Button(524f, 365f, 50f, 50f, "", GUIStyle.none))
        {
            opponentTeamIndex--;
            if (opponentTeamIndex == playerTeamIndex)
            {
                opponentTeamIndex--;
            }
            if (opponentTeamIndex < 0)
            {
                int team = 7;
                for (; team == playerTeamIndex && team >= 0; team--)
                {
                }
                opponentTeamIndex = team;
            }
        }
        if (gui.Button(862f, 365f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE, null, "") || gui.Button(862f, 365f, 50f, 50f, "", GUIStyle.none))
        {
            opponentTeamIndex++;
            if (playerTeamIndex == opponentTeamIndex)
            {
                opponentTeamIndex++;
            }
            if (opponentTeamIndex > 7)
            {
                int team = 0;
                for (; team == playerTeamIndex && team <= 7; team++)
                {
                }
                opponentTeamIndex = team;
            }
        }

        // Wicket choice is shown from the overs sheet in 43-px cells and cycles 0 to 2;
        // WicketIndex later selects 3, 5 or 10 wickets.
        gui.BeginGroup(685f, 460f, 43f, 29f, "");
        gui.DrawTexture(-43 * WicketIndex, 0f, 215f, 29f, IMAGE_TYPE.TEX_OVERS);
        gui.EndGroup();

        if (gui.Button(524f, 457f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, null, "") || gui.Button(524f, 457f, 50f, 50f, "", GUIStyle.none))
        {
            if (WicketIndex == 0)
            {
                WicketIndex = 2;
            }
            else
            {
                WicketIndex--;
            }
        }
        if (gui.Button(862f, 457f, 32f, 37f, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE, null, "") || gui.Button(862f, 457f, 50f, 50f, "", GUIStyle.none))
        {
            if (WicketIndex == 2)
            {
                WicketIndex = 0;
            }
            else
            {
                WicketIndex++;
            }
        }

        if (gui.Button(17f, 590f, 209f, 41f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        // Play stores the whole quick-match setup in PlayerPrefs for the in-game scene: first
        // ground, rebuilt rosters, batting only with the player batting, and overs, wickets and
        // difficulty.
        if (gui.Button(745f, 590f, 169f, 43f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);
            PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);
            GroundIndex = 0;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            PlayerPrefs.SetInt("isBattingOnly", 1);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 0);
            PlayerPrefs.SetInt("isPlayerBatting", 1);
            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            // OverIndex is not changed on this screen, so the overs come from its current value;
            // at its default of 0 this gives 3 overs and an OverLimit of 1.
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt("TotalWicketsforPlay", wickets[WicketIndex]);
            wicketLimit = WicketsLimit[WicketIndex];
            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            // Records the wicket choice and both team names with the analytics logger before the
            // scene loads.
            FlurryIntegration.SharedInstance.LogEventsFlurry("Wickets Selection ::" + PlayerPrefs.GetInt("TotalWicketsforPlay"));
            FlurryIntegration.SharedInstance.LogEventsFlurry("PlayerTeam::" + TEAMS[playerTeamIndex]);
            FlurryIntegration.SharedInstance.LogEventsFlurry("OpponentTeam::" + TEAMS[opponentTeamIndex]);
            LoadLevel("InGame");
        }
    }

    /// <summary>
    /// Ground and difficulty screen. The ground is only displayed here, and difficulty wraps
    /// through 0 to 2.
    /// </summary>
    private void OtherSelection()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(163f, 172f, 764f, 372f, IMAGE_TYPE.TEX_OTHERSELECTION_MENU_BG);
        gui.DrawTexture(878f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);

        gui.BeginGroup(603f, 187f, 278f, 57f, "");
        gui.DrawTexture(0f, -57 * GroundIndex, 278f, 171f, IMAGE_TYPE.TEX_GROUND_NAMES);
        gui.EndGroup();

        gui.BeginGroup(683f, 276f, 116f, 26f, "");
        gui.DrawTexture(-116 * DifficultyIndex, 0f, 348f, 26f, IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
        gui.EndGroup();

        if (gui.Button(599f, 274f, 30f, 34f, IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE, null, ""))
        {
            DifficultyIndex--;
            if (DifficultyIndex < 0)
            {
                DifficultyIndex = 2;
            }
        }
        if (gui.Button(855f, 274f, 30f, 34f, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE, null, ""))
        {
            DifficultyIndex++;
            if (DifficultyIndex > 2)
            {
                DifficultyIndex = 0;
            }
        }
        // Batting Only writes the same match keys as the quick-match Play button but keeps the
        // rosters already built.
        if (gui.Button(589f, 352f, 310f, 48f, IMAGE_TYPE.BTN_BATTING_ONLY_NORMAL, IMAGE_TYPE.BTN_BATTING_ONLY_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("isBattingOnly", 1);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 0);
            PlayerPrefs.SetInt("isPlayerBatting", 1);
            PlayerPrefs.SetInt("GroundIndex", GroundIndex);
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt("TotalWicketsforPlay", wickets[WicketIndex]);
            wicketLimit = WicketsLimit[WicketIndex];
            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }
        if (gui.Button(17f, 590f, 209f, 41f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
        }
    }

    /// <summary>
    /// Draws only the background and the mode panel; it has no buttons.
    /// </summary>
    private void Playmode()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(279f, 174f, 400f, 303f, IMAGE_TYPE.TEX_PLAY_MODE_BG);
    }

    /// <summary>
    /// Draws the pause button while the in-game controller exists, its HUD is shown and the ball
    /// indicator's sound flag is on. Otherwise the controller's own update runs.
    /// </summary>
    private void InGame()
    {
        if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isDisplayHud && BallIndicatorScript.SharedInstance.isSoundEnable
            && gui.Button(890f, 585f, 52f, 52f, IMAGE_TYPE.BTN_PAUSE_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACTIVE, null, ""))
        {
            // Stopping time freezes gameplay. PauseMenu also forces it to 0 each frame, and
            // Resume, Escape in the pause menu or the return-to-menu path set it back to 1.
            Time.timeScale = 0f;
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }
        else if (InGamecontroller.SharedInstance != null)
        {
            // The controller's update is skipped on the call in which pause is pressed.
            InGamecontroller.SharedInstance.UpdateState();
        }
    }

    /// <summary>
    /// Asks whether to keep the previous tournament team. Yes restores the saved tournament and
    /// marks the team-select screen as passed. No sends the player to tournament team selection.
    /// </summary>
    private void Tournament_PopUp()
    {
        gui.DrawTexture(178f, 127f, 611f, 414f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        gui.Label(300f, 210f, 350f, 150f, "Do You Want To Continue With Same TEAM ? ", 27, Color.white, TextAnchor.UpperCenter);
        if (gui.Button(525f, 350f, 121f, 67f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
            Tournament_PopUp_Flag = false;
            setTournamentParameters();
            // Before the semifinal the player returns to the group table; from the semifinal on,
            // the match screen is shown directly.
            if (SharedInstance.playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
        }
        if (gui.Button(300f, 350f, 121f, 67f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
            Tournament_PopUp_Flag = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
        }
    }

    /// <summary>
    /// Tournament team picker: cycles TournamentplayerTeamIndex through 0 to 7 with wraparound and
    /// shows the matching flag and name strip.
    /// </summary>
    private void SelectTeamTour()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(206f, 171f, 554f, 280f, IMAGE_TYPE.TEX_TOURNAMENT_SELECT_TEAM_BG);
        gui.DrawTexture(878f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);

        gui.BeginGroup(367f, 339f, 229f, 21f, "");
        gui.DrawTexture(0f, -21 * TournamentplayerTeamIndex, 229f, 168f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
        gui.EndGroup();

        // flagTexture maps the team index onto the consecutive flag images.
        gui.DrawTexture(446f, 253f, 65f, 27f, flagTexture(TournamentplayerTeamIndex));

        if (gui.Button(304f, 325f, 40f, 46f, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, null, ""))
        {
            if (TournamentplayerTeamIndex == 0)
            {
                TournamentplayerTeamIndex = 7;
            }
            else
            {
                TournamentplayerTeamIndex--;
            }
        }
        if (gui.Button(617f, 325f, 40f, 46f, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE, null, ""))
        {
            if (TournamentplayerTeamIndex == 7)
            {
                TournamentplayerTeamIndex = 0;
            }
            else
            {
                TournamentplayerTeamIndex++;
            }
        }
        // Back leaves tournament mode and clears all saved tournament progress.
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            isPlayingTournament = false;
            resetTournament();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        // Continue always starts a fresh tournament. With the jump-to-semifinal item unlocked, the
        // win count and round are set to the semifinal before the parameters are computed, so the
        // opponent comes from the other group.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            resetTournament();
            // The item is not locked here; OtherSelectionTour locks it when the match actually
            // starts.
            if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
            {
                setJumpToSemiFinal_From_Menu();
                setTournamentParameters();
                GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
            }
            else
            {
                setTournamentParameters();
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
        }
    }

    /// <summary>
    /// Zeroes the table in memory only; the stored keys change when saveGroupTable runs.
    /// </summary>
    private void ResetGroupsPointTable()
    {
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                GroupTable[row, col] = 0;
            }
        }
    }

    /// <summary>
    /// Writes all 16 cells as separate integer keys, for example row 1 column 0 as "GroupTable10".
    /// </summary>
    private void saveGroupTable()
    {
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                string key = "GroupTable" + row + col;
                PlayerPrefs.SetInt(key, GroupTable[row, col]);
            }
        }
    }

    /// <summary>
    /// Reads the same 16 keys; a key that was never written reads as 0.
    /// </summary>
    private void getGroupTableData()
    {
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                string key = "GroupTable" + row + col;
                GroupTable[row, col] = PlayerPrefs.GetInt(key);
            }
        }
    }

    /// <summary>
    /// Shows the player's group standings with a star on the player's row; Back and Continue are
    /// disabled while the keep-team popup is open.
    /// </summary>
    private void GroupsPointTable()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(11f, 110f, 949f, 438f, IMAGE_TYPE.TEX_TOURNAMENT_GROUP);
        // The group header is a 326-px sheet with two 163-px halves: offset 0 shows Group A and
        // -161 shows Group B.
        if (isPlayerInGroupA)
        {
            gui.BeginGroup(387f, 123f, 163f, 17f, "");
            gui.DrawTexture(0f, 0f, 326f, 17f, IMAGE_TYPE.TEX_GROUPS);
            gui.EndGroup();
            // Group A teams are TEAMS indices 4 to 7, so the row y is 33 - 66 + 68 * index. Index
            // 4 lands at 239, next to table row 0 at 238.
            for (int team = 4; team < 8; team++)
            {
                gui.BeginGroup(75f, groupANamesBaseY - 66 + groupRowHeight * team, 229f, 21f, "");
                gui.DrawTexture(0f, -(team * 21), 229f, 168f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
                gui.EndGroup();
            }
        }
        else
        {
            gui.BeginGroup(387f, 123f, 163f, 17f, "");
            gui.DrawTexture(-161f, 0f, 326f, 17f, IMAGE_TYPE.TEX_GROUPS);
            gui.EndGroup();
            // Group B teams are TEAMS indices 0 to 3 drawn from a base of 302; index 0 lands at
            // 236, beside table row 0.
            for (int team = 0; team < 4; team++)
            {
                gui.BeginGroup(75f, groupBNamesBaseY - 66 + groupRowHeight * team, 229f, 21f, "");
                gui.DrawTexture(0f, -(team * 21), 229f, 168f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
                gui.EndGroup();
            }
        }
        // Cells sit at x 374 + 155 per column and y 238 + 68 per row, in the wins, losses, draws,
        // points column order.
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                gui.Label(374 + col * 155, 238 + row * 68, 100f, 50f, "" + GroupTable[row, col], 16, Color.white);
            }
        }
        // The star is drawn on the player's group row: y is 198 + 68 * playerTeamGroupIndex,
        // shifted in x by the per-team Astrix offset.
        gui.Label(58 + Astrix[TournamentplayerTeamIndex], 198 + groupRowHeight * playerTeamGroupIndex, 20f, 50f, "*", 20, Color.white, TextAnchor.UpperCenter);

        if (Tournament_PopUp_Flag)
        {
            Tournament_PopUp();
        }
        // Back goes to tournament team selection when the team was never confirmed; otherwise it
        // returns to the main menu and reloads its scene.
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, "") && !Tournament_PopUp_Flag)
        {
            isPlayingTournament = false;
            if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                Application.LoadLevel("MainMenu");
            }
        }
        // Continue switches to batting-and-bowling mode, copies the tournament teams into the
        // match team indices and builds both rosters before the match screen.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, "") && !Tournament_PopUp_Flag)
        {
            PlayerPrefs.SetInt("isBattingOnly", 0);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 1);
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
        }
    }

    /// <summary>
    /// Pre-match screen for a tournament round: shows the round label, both teams and an overs
    /// selector, then moves on to ground and difficulty.
    /// </summary>
    private void Tour_Teams_Match()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(108f, 38f, 749f, 550f, IMAGE_TYPE.TEX_SELECT_TEAM_BG);
        gui.DrawTexture(275f, 95f, 426f, 44f, IMAGE_TYPE.TEX_TOURNAMENT_GROUP_INFO);
        // Group rounds all show the first label cell. From the semifinal on, the strip shifts by
        // (round - 2) * 266, so round 3 shows the second cell and round 4 the third.
        if (playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
        {
            gui.BeginGroup(153f, 56f, 266f, 21f, "");
            gui.DrawTexture(0f, 0f, 798f, 21f, IMAGE_TYPE.TEX_MATCH_CATEGORY);
            gui.EndGroup();
        }
        else
        {
            gui.BeginGroup(153f, 56f, 266f, 21f, "");
            gui.DrawTexture((playerTournamentRoundIndex - 2) * -266, 0f, 798f, 21f, IMAGE_TYPE.TEX_MATCH_CATEGORY);
            gui.EndGroup();
        }

        gui.BeginGroup(367f, 210f, 229f, 21f, "");
        gui.DrawTexture(0f, -21 * TournamentplayerTeamIndex, 229f, 168f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
        gui.EndGroup();

        gui.BeginGroup(367f, 318f, 229f, 21f, "");
        gui.DrawTexture(0f, -21 * TournamentOppenentTeamIndex, 229f, 168f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
        gui.EndGroup();

        // Overs are shown in 47-px cells and cycle through OverIndex 0 to 4, which maps to 3, 5,
        // 10, 20 or 50 overs.
        gui.BeginGroup(450f, 430f, 47f, 20f, "");
        gui.DrawTexture(-47 * OverIndex, 0f, 235f, 20f, IMAGE_TYPE.TEX_OVERS);
        gui.EndGroup();

        if (gui.Button(304f, 415f, 41f, 46f, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, null, ""))
        {
            if (OverIndex == 0)
            {
                OverIndex = 4;
            }
            else
            {
                OverIndex--;
            }
        }
        if (gui.Button(617f, 415f, 40f, 46f, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE, null, ""))
        {
            if (OverIndex == 4)
            {
                OverIndex = 0;
            }
            else
            {
                OverIndex++;
            }
        }
        // The keep-team popup can also appear here. The Back and Continue buttons below are not
        // gated on it.
        if (Tournament_PopUp_Flag)
        {
            Tournament_PopUp();
        }
        // Back recomputes the tournament state, returns to the group table before the semifinal,
        // and otherwise returns to the main menu.
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            isPlayingTournament = false;
            setTournamentParameters();
            if (SharedInstance.playerTournamentRoundIndex < (int)TOURNAMENT.SEMI_FINAL)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                Application.LoadLevel("MainMenu");
            }
        }
        // Rosters are rebuilt and the parameters refreshed so TourGroundIndex and the saved ground
        // match this round before the ground screen shows them.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("isBattingOnly", 0);
            PlayerPrefs.SetInt("isBowlingOnly", 0);
            PlayerPrefs.SetInt("isBattingBowling", 1);
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            setTournamentParameters();
            GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
        }
    }

    /// <summary>
    /// Last tournament setup step: the ground comes from the fixture and is only displayed;
    /// difficulty wraps through 0 to 2.
    /// </summary>
    private void OtherSelectionTour()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(159f, 113f, 645f, 436f, IMAGE_TYPE.TEX_TOURNAMENTGROUND_BG);

        gui.BeginGroup(300f, 247f, 358f, 46f, "");
        gui.DrawTexture(0f, -46 * TourGroundIndex, 358f, 138f, IMAGE_TYPE.TEX_GROUND_NAMES);
        gui.EndGroup();

        gui.BeginGroup(504f, 376f, 110f, 16f, "");
        gui.DrawTexture(-110 * DifficultyIndex, 0f, 330f, 16f, IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
        gui.EndGroup();

        if (gui.Button(461f, 367f, 29f, 32f, IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE, null, ""))
        {
            if (DifficultyIndex == 0)
            {
                DifficultyIndex = 2;
            }
            else
            {
                DifficultyIndex--;
            }
        }
        if (gui.Button(627f, 367f, 28f, 32f, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE, null, ""))
        {
            if (DifficultyIndex == 2)
            {
                DifficultyIndex = 0;
            }
            else
            {
                DifficultyIndex++;
            }
        }
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            setTournamentParameters();
            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
        }
        // Continue stores the match limits and difficulty and marks the tournament as in progress,
        // then loads the in-game scene.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];
            PlayerPrefs.SetInt("TotalWicketsforPlay", wickets[WicketIndex]);
            wicketLimit = WicketsLimit[WicketIndex];
            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
            PlayerPrefs.SetInt("isBattingBowling", 1);
            // The jump-to-semifinal item is used up here, once the tournament match actually
            // starts.
            Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            LoadLevel("InGame");
        }
    }

    /// <summary>
    /// Pause overlay: keeps time stopped on each call and offers Resume, Help, Scoreboard and a
    /// confirmation before returning to the main menu.
    /// </summary>
    private void PauseMenu()
    {
        Time.timeScale = 0f;
        gui.DrawTexture(0f, 100f, 959f, 537f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        // The top row shows the batting side and the lower row the bowling side, chosen by whether
        // the player is batting.
        int battingTeam = InGamecontroller.SharedInstance.isPlayerBatting ? playerTeamIndex : opponentTeamIndex;
        int bowlingTeam = InGamecontroller.SharedInstance.isPlayerBatting ? opponentTeamIndex : playerTeamIndex;

        gui.DrawTexture(164f, 262f, 65f, 27f, flagTexture(battingTeam));
        gui.BeginGroup(242f, 261f, 201f, 25f, "");
        gui.DrawTexture(0f, -25 * battingTeam, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
        gui.EndGroup();

        gui.DrawTexture(164f, 352f, 65f, 27f, flagTexture(bowlingTeam));
        gui.BeginGroup(238f, 351f, 201f, 25f, "");
        gui.DrawTexture(0f, -25 * bowlingTeam, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
        gui.EndGroup();

        // Resume first stops TapControl's coroutines and clears checkTap so no queued tap acts as
        // the game restarts, then restores time and restarts the looping crowd sound.
        if (gui.Button(538f, 175f, 308f, 48f, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE, null, ""))
        {
            TapControl.SharedInstance.StopAllCoroutines();
            TapControl.SharedInstance.checkTap = false;
            Time.timeScale = 1f;
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, 0.5f, true);
        }
        // Help and Scoreboard leave time stopped; help returns through previousState, and the
        // scoreboard's Back goes to PAUSE_MENU.
        if (gui.Button(538f, 255f, 308f, 48f, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE, null, ""))
        {
            TapControl.SharedInstance.StopAllCoroutines();
            TapControl.SharedInstance.checkTap = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
        }
        if (gui.Button(538f, 335f, 308f, 48f, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE, null, ""))
        {
            TapControl.SharedInstance.StopAllCoroutines();
            TapControl.SharedInstance.checkTap = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
        }
        if (gui.Button(538f, 413f, 308f, 48f, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE, null, ""))
        {
            TapControl.SharedInstance.StopAllCoroutines();
            TapControl.SharedInstance.checkTap = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
        }
        MySound.SharedInstance.setSoundMode(gui.ToggleButton(880f, 13f, 68f, 40f, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));
    }

    /// <summary>
    /// Two-tab scoreboard shown from the pause menu. The batting and bowling sides are copied into
    /// fixed 11-slot arrays on first draw, which fits the eleven names in each team string.
    /// </summary>
    private void ScoreBoard()
    {
        // CopyTo fills the 11-slot array from the list, and the snapshot is only taken while the
        // array is null.
        if (TempBattingTeam == null)
        {
            TempBattingTeam = new Player_Details[11];
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
                PlayerTeam.CopyTo(TempBattingTeam);
            }
            else
            {
                OpponentTeam.CopyTo(TempBattingTeam);
            }
        }
        if (TempBowlingTeam == null)
        {
            TempBowlingTeam = new Player_Details[11];
            if (!InGamecontroller.SharedInstance.isPlayerBatting)
            {
                PlayerTeam.CopyTo(TempBowlingTeam);
            }
            else
            {
                OpponentTeam.CopyTo(TempBowlingTeam);
            }
        }
        // Team indices for the flag and name strip follow the controller's current batting side,
        // not the saved setting.
        int battingTeam = InGamecontroller.SharedInstance.isPlayerBatting ? playerTeamIndex : opponentTeamIndex;
        int bowlingTeam = InGamecontroller.SharedInstance.isPlayerBatting ? opponentTeamIndex : playerTeamIndex;

        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 31f, 960f, 543f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BATTING);
        FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.SCORECARD_EVENT);

        // The battingScoreBoard flag picks the tab; each tab's bottom-left button switches to the
        // other, and TapControl taps are cancelled first.
        if (battingScoreBoard)
        {
            gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
            gui.DrawTexture(0f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
            gui.DrawTexture(0f, 31f, 960f, 543f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BATTING);
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(battingTeam));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * battingTeam, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(570f, 95f, 272f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
            for (int player = 0; player < 11; player++)
            {
                gui.Label(65f, firstRowY + player * 34, 200f, 75f, "" + TempBattingTeam[player].Name, 14, SharedInstance.myChocklateColor);
                gui.Label(340f, firstRowY + player * 34, 175f, 75f, "" + TempBattingTeam[player].outStatus, 14, SharedInstance.myChocklateColor);
                gui.Label(590f, firstRowY + player * 34, 175f, 75f, "" + TempBattingTeam[player].BatsmanRuns, 14, Color.white);
                gui.Label(800f, firstRowY + player * 34, 175f, 75f, "" + TempBattingTeam[player].BallsPlayed, 14, SharedInstance.myChocklateColor);
            }
            if (gui.Button(42f, 574f, 210f, 52f, IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_ACTIVE, null, ""))
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
                battingScoreBoard = false;
            }
        }
        else
        {
            gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
            gui.DrawTexture(0f, 31f, 960f, 547f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BOWLING);
            gui.DrawTexture(0f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(bowlingTeam));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * bowlingTeam, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(417f, 97f, 478f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
            for (int player = 0; player < 11; player++)
            {
                gui.Label(64f, firstRowY + player * 34, 200f, 75f, "" + TempBowlingTeam[player].Name, 14, SharedInstance.myChocklateColor);
                // Overs are shown as completed overs plus balls times 0.1, so 2 overs and 4 balls
                // appears as 2.4.
                gui.Label(440f, firstRowY + player * 34, 75f, 75f, "" + (TempBowlingTeam[player].OverCount + TempBowlingTeam[player].goodBallsThrown * 0.1f), 14, Color.white);
                gui.Label(578f, firstRowY + player * 34, 75f, 75f, "" + TempBowlingTeam[player].Maidens, 14, SharedInstance.myChocklateColor);
                gui.Label(707f, firstRowY + player * 34, 175f, 75f, "" + TempBowlingTeam[player].BowlerRuns, 14, SharedInstance.myChocklateColor);
                gui.Label(840f, firstRowY + player * 34, 175f, 75f, "" + TempBowlingTeam[player].Wickets, 14, SharedInstance.myChocklateColor);
            }
            if (gui.Button(42f, 574f, 210f, 52f, IMAGE_TYPE.BTN_SCOREBOARD_BATTING_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BATTING_ACTIVE, null, ""))
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
                battingScoreBoard = true;
            }
        }
        // Back drops both snapshots so the next visit copies fresh statistics.
        if (gui.Button(735f, 574f, 187f, 52f, IMAGE_TYPE.BTN_SCOREBOARD_BACK_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BACK_ACTIVE, null, ""))
        {
            TempBattingTeam = null;
            TempBowlingTeam = null;
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }
        // Match totals come straight from the in-game controller, with overs printed as
        // overs.balls.
        gui.Label(67f, 532f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
        gui.Label(389f, 532f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
        gui.Label(691f, 532f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
    }

    /// <summary>
    /// Store with batting items, bowling items and coin packs. Buying sets a popup flag, and the
    /// popup flags below decide which dialog is drawn on top.
    /// </summary>
    private void store()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_STORE_BG);
        gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
        gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
        gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_NORMAL);

        // The tab headers drawn above are fixed images; each tab redraws its own header state and
        // checks invisible hit areas to switch tabs.
        if (Store_Batting_Tab)
        {
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BATTING_FRAME);
            // Batting items are products 0 to 3, one 95-px row each; the icon is cell product * 77
            // of a 539-px sheet, which holds 7 cells.
            for (int product = 0; product < 4; product++)
            {
                if (gui.Button(501f, 99f, 152f, 28f, "", GUIStyle.none))
                {
                    Store_Batting_Tab = false;
                    Store_Bowling_Tab = true;
                    Store_Buy_Coins_Tab = false;
                }
                else if (gui.Button(685f, 99f, 152f, 28f, "", GUIStyle.none))
                {
                    Store_Batting_Tab = false;
                    Store_Bowling_Tab = false;
                    Store_Buy_Coins_Tab = true;
                }
                gui.DrawTexture(320f, 142 + product * 95, 470f, 83f, IMAGE_TYPE.TEX_STORE_ICON_PLATE);
                gui.BeginGroup(326f, 146 + product * 95, 77f, 75f, "");
                gui.DrawTexture(-(product * 77), 0f, 539f, 75f, IMAGE_TYPE.TEX_STORE_ICONS);
                gui.EndGroup();
                gui.Label(440f, 170 + product * 95, 200f, 75f, "" + StoreProducts[product], 14, Color.white);
                gui.Label(440f, 196 + product * 95, 350f, 75f, "" + StoreProductDetails[product], 12, Color.white);
                gui.Label(420f, 135 + product * 95, 200f, 75f, "( " + StoreCoinsBuyValue[product] + " Coins )", 14, Color.green);
                gui.DrawTexture(805f, 167 + product * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_UNLOCK);
                // A row opens the purchase confirmation only while no popup is open and the
                // product is still locked (key value 0). InApp_CoinsPack_Index is set to -1 to
                // mark an item purchase.
                if (!store_popup && !store_popup_success && !store_popup_insufficient_coins
                    && gui.Button(325f, 150 + product * 95, 466f, 85f, "", GUIStyle.none)
                    && PlayerPrefs.GetInt("" + StoreProducts[product]) == 0)
                {
                    currentSelectedStore = (STORE)product;
                    store_popup = true;
                    InApp_CoinsPack_Index = -1;
                }
                // The lock image is drawn over the unlock image while the product's key is still
                // 0.
                if (PlayerPrefs.GetInt(StoreProducts[product]) == 0)
                {
                    gui.DrawTexture(805f, 167 + product * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_LOCK);
                }
            }
        }
        else if (Store_Bowling_Tab)
        {
            if (gui.Button(302f, 99f, 152f, 28f, "", GUIStyle.none))
            {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            else if (gui.Button(685f, 99f, 152f, 28f, "", GUIStyle.none))
            {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = true;
            }
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BOWLING_FRAME);
            gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
            gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
            gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_NORMAL);
            // Bowling items are products 4 to 6 drawn in rows 0 to 2. The icon offset uses the
            // product index, so row 0 shows cell 4 at x -308.
            int product = 4;
            int row = 0;
            while (product < 7)
            {
                gui.DrawTexture(320f, 142 + row * 95, 470f, 83f, IMAGE_TYPE.TEX_STORE_ICON_PLATE);
                gui.BeginGroup(326f, 146 + row * 95, 77f, 75f, "");
                gui.DrawTexture(-(product * 77), 0f, 539f, 75f, IMAGE_TYPE.TEX_STORE_ICONS);
                gui.EndGroup();
                gui.Label(440f, 170 + row * 95, 200f, 75f, "" + StoreProducts[product], 14, Color.white);
                gui.Label(440f, 196 + row * 95, 350f, 75f, "" + StoreProductDetails[product], 12, Color.white);
                gui.Label(420f, 135 + row * 95, 200f, 75f, "( " + StoreCoinsBuyValue[product] + " Coins )", 14, Color.green);
                gui.DrawTexture(805f, 167 + row * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_UNLOCK);
                if (!store_popup && !store_popup_success && !store_popup_insufficient_coins
                    && gui.Button(325f, 150 + row * 95, 466f, 85f, "", GUIStyle.none)
                    && PlayerPrefs.GetInt("" + StoreProducts[product]) == 0)
                {
                    currentSelectedStore = (STORE)product;
                    store_popup = true;
                    InApp_CoinsPack_Index = -1;
                }
                if (PlayerPrefs.GetInt(StoreProducts[product]) == 0)
                {
                    gui.DrawTexture(805f, 167 + row * 95, 56f, 57f, IMAGE_TYPE.TEX_STORE_LOCK);
                }
                product++;
                row++;
            }
        }
        else
        {
            if (gui.Button(302f, 99f, 152f, 28f, "", GUIStyle.none))
            {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            else if (gui.Button(501f, 99f, 152f, 28f, "", GUIStyle.none))
            {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = true;
                Store_Buy_Coins_Tab = false;
            }
            gui.DrawTexture(302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BUY_COINS_FRAME);
            gui.DrawTexture(328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
            gui.DrawTexture(516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
            gui.DrawTexture(705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_ACTIVE);
            // Four coin packs: the amount comes from the first four entries of StoreCoinsBuyValue
            // and the price text from StoreBuyProducts.
            for (int pack = 0; pack < 4; pack++)
            {
                gui.DrawTexture(365f, 160 + pack * 95, 65f, 53f, IMAGE_TYPE.TEX_COINS);
                gui.Label(485f, 170 + pack * 95, 200f, 75f, "" + StoreCoinsBuyValue[pack] + " Coins ", 16, Color.green);
                gui.Label(660f, 170 + pack * 95, 200f, 75f, currencySymbol + " " + StoreBuyProducts[pack], 16, Color.green);
                if (gui.Button(759f, 163 + pack * 95, 76f, 41f, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE, null, "")
                    && !store_popup && !store_popup_success && !store_popup_insufficient_coins)
                {
                    // A pack index of 0 or more makes the confirmation close without unlocking an
                    // item.
                    InApp_CoinsPack_Index = pack;
                    store_popup = true;
                }
            }
        }

        gui.DrawTexture(600f, 45f, 156f, 19f, IMAGE_TYPE.TEX_TOTAL_COINS);
        gui.DrawTexture(750f, 28f, 65f, 50f, IMAGE_TYPE.TEX_COINS);
        gui.Label(820f, 36f, 125f, 75f, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 20, Color.black);

        // The checks run in this order, and each active flag clears the later ones, so the
        // confirmation wins over success, and success wins over the insufficient-coins and failure
        // dialogs.
        if (store_popup)
        {
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;
            PopUp_Confirmation();
        }
        if (store_popup_success)
        {
            store_popup = false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;
            PopUP_Success();
        }
        if (store_popup_insufficient_coins)
        {
            store_popup = false;
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            PopUp_Insufficient_Coins();
        }
        if (store_popup_Not_Succesfull)
        {
            store_popup = false;
            store_popup_success = false;
            store_popup_insufficient_coins = false;
            PopUP_Not_SuccessFull();
        }
        // Back returns to whichever screen opened the store; it is ignored while the confirmation
        // or success popup is open.
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, "") && !store_popup && !store_popup_success)
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Dialog drawn by store; OK clears its own flag, so it disappears on the next draw.
    /// </summary>
    private void PopUp_Insufficient_Coins()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375f, 225f, 250f, 150f, "Insufficient Coins", 16, Color.white);
        if (gui.Button(425f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, null, ""))
        {
            store_popup_insufficient_coins = false;
        }
    }

    /// <summary>
    /// Yes closes the dialog and unlocks the selected product only for item purchases (pack index
    /// -1). No closes it and resets the pack index.
    /// </summary>
    private void PopUp_Confirmation()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(350f, 225f, 250f, 150f, "Are You Sure You Want To Purchase ? ", 16, Color.white, TextAnchor.UpperCenter);
        if (gui.Button(542f, 350f, 121f, 67f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, null, ""))
        {
            store_popup = false;
            if (InApp_CoinsPack_Index == -1)
            {
                Store.SharedInstance.UnLock(currentSelectedStore);
            }
        }
        if (gui.Button(300f, 350f, 121f, 67f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, null, ""))
        {
            store_popup = false;
            InApp_CoinsPack_Index = -1;
        }
    }

    /// <summary>
    /// Success and failure dialogs: OK clears their own flags.
    /// </summary>
    private void PopUP_Success()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375f, 225f, 250f, 150f, "Purchased Successfull.", 16, Color.white);
        if (gui.Button(425f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, null, ""))
        {
            store_popup_success = false;
        }
    }

    private void PopUP_Not_SuccessFull()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(375f, 225f, 250f, 150f, "Purchase Not Success.", 16, Color.white);
        if (gui.Button(425f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, null, ""))
        {
            store_popup_Not_Succesfull = false;
        }
    }

    /// <summary>
    /// Bound to the ACHIEVEMENTS state but draws nothing; the list itself is drawn by DoWindow.
    /// </summary>
    private void Achievements()
    {
    }

    /// <summary>
    /// Window callback for the achievements list: the batting tab shows entries 0 to 12 and the
    /// bowling tab entries 13 to 25, in one scroll view with rows 65 px apart.
    /// </summary>
    private void DoWindow(int windowID)
    {
        if (Achievement_Batting_Tab)
        {
            Rect viewRect = new Rect(18f, 10f, 585f, 342f);
            // Scroll content height is numRows * 61 px, so numRows controls how far the list can
            // scroll.
            Rect contentRect = new Rect(0f, 0f, 80f, numRows * 61);
            scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect, false, false);
            for (int achievement = 0; achievement < 13; achievement++)
            {
                Rect rowRect = new Rect(0f, achievement * 65, 514f, 53f);
                // A row is drawn only if it overlaps the visible band from scrollPosition.y to
                // scrollPosition.y + 342.
                if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + viewRect.height)
                {
                    gui.DrawTexture(0f, achievement * 65, 539f, 61f, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
                    // Takes the text before any '#'; the current titles contain none, so the whole
                    // title shows.
                    gui.Label(115f, 2 + achievement * 65, 514f, 53f, " " + AchievementIcons[achievement].Split('#')[0], 16, Color.green);
                    gui.Label(115f, 25 + achievement * 65, 514f, 53f, " " + AchievementIconsDetail[achievement], 13, Color.white);
                    gui.BeginGroup(28f, achievement * 65, 56f, 47f, "");
                    // Icons are 56-px cells of a 1456-px sheet, which holds exactly 26 cells, one
                    // per achievement.
                    gui.DrawTexture(-(achievement * 56), 0f, 1456f, 47f, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
                    gui.EndGroup();
                    if (PlayerPrefs.GetInt(AchievementIcons[achievement]) == 0)
                    {
                        gui.DrawTexture(498f, 4 + achievement * 65, 41f, 40f, IMAGE_TYPE.TEX_LOCK);
                    }
                }
            }
            GUI.EndScrollView();
        }
        if (!Achievement_Batting_Tab)
        {
            Rect viewRect = new Rect(18f, 10f, 585f, 342f);
            Rect contentRect = new Rect(0f, 0f, 80f, numRows * 61);
            scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect, false, false);
            // The bowling tab keeps the achievement index and the screen row separate, so entry 13
            // sits at row 0 but still uses icon cell 13 and its own lock key.
            int achievement = 13;
            int row = 0;
            while (achievement < 26)
            {
                Rect rowRect = new Rect(0f, row * 65, 514f, 53f);
                if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + viewRect.height)
                {
                    gui.DrawTexture(0f, row * 65, 539f, 61f, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
                    gui.Label(115f, 2 + row * 65, 514f, 53f, " " + AchievementIcons[achievement], 16, Color.green);
                    gui.Label(115f, 25 + row * 65, 514f, 53f, " " + AchievementIconsDetail[achievement], 13, Color.white);
                    gui.BeginGroup(27f, row * 65, 56f, 47f, "");
                    gui.DrawTexture(-(achievement * 56), 0f, 1456f, 47f, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
                    gui.EndGroup();
                    if (PlayerPrefs.GetInt(AchievementIcons[achievement]) == 0)
                    {
                        gui.DrawTexture(498f, 4 + row * 65, 41f, 40f, IMAGE_TYPE.TEX_LOCK);
                    }
                }
                achievement++;
                row++;
            }
            GUI.EndScrollView();
        }
    }

    /// <summary>
    /// Converts a touch position to a list row index. It flips the bottom-origin touch y to
    /// top-origin, adds the scroll offset, removes both margins and divides by the row height.
    /// </summary>
    private int TouchToRowIndex(Vector2 touchPos)
    {
        // Example: on a 640-px screen a touch at y 440 gives 200; with scroll 100 and margins 20
        // and 10 that becomes 270, and with rowSize.y 65 that is row 4.
        float listY = Screen.height - touchPos.y;
        listY += scrollPosition.y;
        listY -= windowMargin.y;
        listY -= listMargin.y;
        int rowIndex = (int)(listY / rowSize.y);
        // The result is capped at numRows, not numRows - 1. A position above the list truncates
        // toward zero, so small negative values still give row 0.
        rowIndex = Mathf.Min(rowIndex, numRows);
        return rowIndex;
    }

    /// <summary>
    /// Static about page; Back also resets Yposition.
    /// </summary>
    private void AboutUs()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(20f, 95f, 913f, 459f, IMAGE_TYPE.TEX_HELP_ABOUTUS_BG);
        gui.DrawTexture(701f, 109f, 196f, 40f, IMAGE_TYPE.TEX_ABOUT_US_TUTORIAL_COMMON_PLATE);
        gui.DrawTexture(878f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
        if (gui.Button(700f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            Yposition = 850f;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        if (Yposition < -1500f)
        {
            Yposition = 850f;
        }
    }

    /// <summary>
    /// Help page, reached from the main menu or the pause menu. Back returns to previousState, and
    /// the help event is logged on each call.
    /// </summary>
    private void help()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(878f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
        gui.DrawTexture(20f, 95f, 913f, 459f, IMAGE_TYPE.TEX_HELP_ABOUTUS_BG);
        gui.DrawTexture(0f, 170f, 876f, 377f, IMAGE_TYPE.TEX_HELP_BATTING_DETAILS);
        gui.DrawTexture(798f, 109f, 100f, 40f, IMAGE_TYPE.TEX_HELP_COMMON_PLATE);
        FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.HELP_EVENT);
        if (gui.Button(700f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Placeholder screen with only a Back button to the main menu.
    /// </summary>
    private void GameCenter()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        if (gui.Button(54f, 574f, 190f, 52f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Next-batsman screen after a wicket. When the saved setting says the player is not batting,
    /// the computer picks a random available batsman and moves on automatically; otherwise the
    /// player picks one and presses Continue.
    /// </summary>
    private void BatsmanSelectScreen()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 31f, 960f, 543f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BATTING);
        // This branch reads the saved isPlayerBatting key, not the controller's field that
        // ScoreBoard and PauseMenu use.
        if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
        {
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(opponentTeamIndex));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * opponentTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(570f, 95f, 272f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
            // Blinks the highlight: the plate is skipped on 1 of every 15 calls.
            timer++;
            if (timer >= 15)
            {
                timer = 0;
            }
            else
            {
                gui.DrawTexture(47f, BatsMan_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            }
            // One-time computer pick, guarded by selectBatsman. At least one opponent batsman must
            // be available, because Random.Range with an upper bound of 0 returns 0 and indexing
            // an empty list throws.
            if (selectBatsman)
            {
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int player = 0; player < OpponentTeam.Count; player++)
                {
                    if (OpponentTeam[player].isAvailable)
                    {
                        Player_Available.Add(OpponentTeam[player]);
                    }
                }
                // Random.Range with integers excludes the upper bound, so any available player can
                // be picked. The position in the available list is then replaced by that player's
                // PlayerId.
                BatsManIndex = Random.Range(0, Player_Available.Count);
                BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
                // The plate uses PlayerId as the row, so PlayerId 5 is highlighted at 146 + 170 =
                // 316.
                BatsMan_Selected_plate_y = firstRowY + BatsManIndex * 34;
                // Play resumes by itself after four seconds, going through bowler selection when
                // the over has just ended.
                setGameStateAfter(OverChange ? GAME_STATE.BOWLER_SELECT_SCREEN : GAME_STATE.INGAME, 4f);
                selectBatsman = false;
                // The scratch list is emptied and dropped so the next selection builds it from
                // scratch.
                Player_Available.Clear();
                Player_Available = null;
            }
            for (int player = 0; player < OpponentTeam.Count; player++)
            {
                gui.Label(64f, firstRowY + player * 34, 200f, 75f, OpponentTeam[player].Name + " (" + OpponentTeam[player].BatsmanTypeLabel + ")", 14, Color.white);
                if (OpponentTeam[player].isOut)
                {
                    gui.DrawTexture(47f, firstRowY + player * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    gui.Label(340f, firstRowY + player * 34, 175f, 75f, "" + OpponentTeam[player].outStatus, 14, Color.white);
                }
                else if (!OpponentTeam[player].isAvailable)
                {
                    gui.DrawTexture(47f, firstRowY + player * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    gui.Label(340f, firstRowY + player * 34, 175f, 75f, "" + OpponentTeam[player].outStatus, 14, Color.white);
                }
                gui.Label(595f, firstRowY + player * 34, 175f, 75f, "" + OpponentTeam[player].BatsmanRuns, 14, Color.white);
                gui.Label(791f, firstRowY + player * 34, 175f, 75f, "" + OpponentTeam[player].BallsPlayed, 14, Color.white);
            }
        }
        else
        {
            // For the player's side, the default is the first available batsman in batting order.
            // The player can change it below by clicking any available row.
            if (selectBatsman)
            {
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int player = 0; player < PlayerTeam.Count; player++)
                {
                    if (PlayerTeam[player].isAvailable)
                    {
                        Player_Available.Add(PlayerTeam[player]);
                    }
                }
                BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId;
                BatsMan_Selected_plate_y = firstRowY + BatsManIndex * 34;
                selectBatsman = false;
                Player_Available.Clear();
                Player_Available = null;
            }
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(playerTeamIndex));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * playerTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(570f, 95f, 272f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
            gui.DrawTexture(47f, BatsMan_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            for (int player = 0; player < PlayerTeam.Count; player++)
            {
                gui.Label(64f, firstRowY + player * 34, 200f, 75f, PlayerTeam[player].Name + " (" + PlayerTeam[player].BatsmanTypeLabel + ")", 14, SharedInstance.myChocklateColor);
                if (PlayerTeam[player].isOut)
                {
                    gui.DrawTexture(47f, firstRowY + player * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    gui.Label(340f, firstRowY + player * 34, 175f, 75f, "" + PlayerTeam[player].outStatus, 14, Color.white);
                }
                else if (!PlayerTeam[player].isAvailable)
                {
                    gui.DrawTexture(47f, firstRowY + player * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    gui.Label(340f, firstRowY + player * 34, 175f, 75f, "Not out", 14, Color.white);
                }
                gui.Label(595f, firstRowY + player * 34, 175f, 75f, "" + PlayerTeam[player].BatsmanRuns, 14, Color.white);
                gui.Label(791f, firstRowY + player * 34, 175f, 75f, "" + PlayerTeam[player].BallsPlayed, 14, SharedInstance.myChocklateColor);
                // Only available players have a clickable row; clicking one moves the highlight
                // and sets BatsManIndex to the row, which equals PlayerId.
                if (PlayerTeam[player].isAvailable && gui.Button(50f, firstRowY + player * 34 - 2, 857f, 20f, "", GUIStyle.none))
                {
                    BatsMan_Selected_plate_y = firstRowY + player * 34;
                    BatsManIndex = player;
                }
            }
        }
        // The footer shows live totals when the in-game controller exists and bare labels
        // otherwise.
        if (InGamecontroller.SharedInstance != null)
        {
            gui.Label(67f, 532f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
            gui.Label(389f, 532f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
            gui.Label(691f, 532f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
        }
        else
        {
            gui.Label(67f, 532f, 400f, 100f, "EXTRAS : ", 20, Color.white);
            gui.Label(389f, 532f, 400f, 100f, "OVERS : ", 20, Color.white);
            gui.Label(691f, 532f, 400f, 100f, "RUNS : ", 20, Color.white);
        }
        gui.Label(75f, 100f, 228f, 65f, "SELECT BATSMAN", 20, Color.white);
        // Continue re-arms selection for the next wicket and pushes the player's pick to
        // BatsmanScript. StopAllCoroutines cancels any pending timed switch before play resumes at
        // SHOW_PITCH.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            selectBatsman = true;
            if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            }
            stopAllCoroutine = false;
            StopAllCoroutines();
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
            GameStates.SetCurrent_State_TO(OverChange ? GAME_STATE.BOWLER_SELECT_SCREEN : GAME_STATE.INGAME);
        }
    }

    /// <summary>
    /// Opening-pair screen before an innings. The computer side always opens with players 0 and 1.
    /// The player's side can choose a striker and a runner, and Play sends the controller to
    /// BATSMAN_ENTERING_GROUND.
    /// </summary>
    private void StartBatsmanSelectScreen()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 31f, 960f, 543f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BATTING);
        gui.DrawTexture(0f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
        if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
        {
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(opponentTeamIndex));
            // This screen clips the name sheet in 15-px cells with the texture drawn at 171x120,
            // unlike the 25-px cells used elsewhere.
            gui.BeginGroup(405f, 52f, 171f, 15f, "");
            gui.DrawTexture(0f, -15 * opponentTeamIndex, 171f, 120f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(570f, 95f, 272f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
            // One-time computer setup: players 0 and 1 open and play starts after 1.2 seconds
            // unless Play is pressed first.
            if (selectBatsman)
            {
                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
                BatsMan_Selected_plate_y = firstRowY + BatsManIndex * 34;
                Runner_Selected_plate_y = firstRowY + RunnerIndex * 34;
                setGameStateAfter(GAME_STATE.INGAME, 1.2f);
                selectBatsman = false;
            }
            gui.DrawTexture(47f, BatsMan_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            gui.DrawTexture(47f, Runner_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_RUNNER_SELECTED);
            for (int player = 0; player < OpponentTeam.Count; player++)
            {
                gui.Label(64f, firstRowY + player * 34, 200f, 75f, OpponentTeam[player].Name + " (" + OpponentTeam[player].BatsmanTypeLabel + ")", 14, SharedInstance.myChocklateColor);
                gui.Label(662f, firstRowY + player * 34, 175f, 75f, "0", 14, Color.white);
                gui.Label(796f, firstRowY + player * 34, 175f, 75f, "0", 14, SharedInstance.myChocklateColor);
            }
        }
        else
        {
            // The toggle decides what a row click sets: with selectOpener on, it sets the striker;
            // with it off, the runner.
            selectOpener = gui.ToggleButton(740f, 50f, 205f, 33f, IMAGE_TYPE.BTN_SELECT_OPENER, IMAGE_TYPE.BTN_SELECT_RUNNER_UP, selectOpener);
            if (selectBatsman)
            {
                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsMan_Selected_plate_y = firstRowY + BatsManIndex * 34;
                Runner_Selected_plate_y = firstRowY + RunnerIndex * 34;
                selectBatsman = false;
            }
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(playerTeamIndex));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * playerTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(570f, 95f, 272f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
            gui.DrawTexture(47f, BatsMan_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            gui.DrawTexture(47f, Runner_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            for (int player = 0; player < PlayerTeam.Count; player++)
            {
                gui.Label(64f, firstRowY + player * 34, 200f, 75f, PlayerTeam[player].Name + " (" + PlayerTeam[player].BatsmanTypeLabel + ")", 14, SharedInstance.myChocklateColor);
                // A row cannot take a role the other opener already holds: the striker click skips
                // the runner's row, and the runner click skips the striker's row.
                if (selectOpener && PlayerTeam[player].isAvailable && player != RunnerIndex && gui.Button(50f, firstRowY + player * 34 - 2, 857f, 20f, "", GUIStyle.none))
                {
                    BatsMan_Selected_plate_y = firstRowY + player * 34;
                    BatsManIndex = player;
                }
                else if (PlayerTeam[player].isAvailable && BatsManIndex != player && gui.Button(50f, firstRowY + player * 34 - 2, 857f, 20f, "", GUIStyle.none))
                {
                    Runner_Selected_plate_y = firstRowY + player * 34;
                    RunnerIndex = player;
                }
                gui.Label(595f, firstRowY + player * 34, 175f, 75f, "0", 14, Color.white);
                gui.Label(796f, firstRowY + player * 34, 175f, 75f, "0", 14, SharedInstance.myChocklateColor);
            }
        }
        gui.Label(67f, 532f, 400f, 100f, "EXTRAS : 0", 20, Color.white);
        gui.Label(389f, 532f, 400f, 100f, "OVERS : 0.0", 20, Color.white);
        gui.Label(691f, 532f, 400f, 100f, "RUNS : 0", 20, Color.white);
        // Play re-arms selection, pushes the player's striker to BatsmanScript, cancels any timed
        // switch and starts the batsman walk-in.
        if (gui.Button(745f, 590f, 169f, 43f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, null, ""))
        {
            selectBatsman = true;
            if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            }
            stopAllCoroutine = false;
            StopAllCoroutines();
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }
    }

    /// <summary>
    /// Bowler choice before an over. Only players with a bowling type other than NONE are listed,
    /// so screen rows count bowlers, not batting positions. The player picks when bowling; the
    /// computer picks at random otherwise.
    /// </summary>
    private void BowlerSelectScreen()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0f, 31f, 960f, 543f, IMAGE_TYPE.TEX_SCOREBOARD_BG_BOWLING);
        gui.DrawTexture(0f, 0f, 78f, 96f, IMAGE_TYPE.TEX_BELTARIX_LOGO);
        // Same saved-key test as the batsman screen: 0 means the player's team is bowling.
        if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
        {
            if (selectBowler)
            {
                // bowlers holds every listed bowler in batting order, and Player_Available only
                // those free to bowl now. The first available one becomes the default choice, so
                // at least one must be free.
                ArrayList bowlers = new ArrayList();
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int player = 0; player < PlayerTeam.Count; player++)
                {
                    if (PlayerTeam[player].isBowlerAvailable && PlayerTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(PlayerTeam[player]);
                    }
                    if (PlayerTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(PlayerTeam[player]);
                    }
                }
                // The default's position in bowlers gives its screen row. For example, if the
                // bowlers are players 3 to 10 and player 5 is first available, the row is 2 and
                // the plate sits at 146 + 68 = 214.
                BowlerIndex = bowlers.IndexOf(Player_Available[0]);
                Bowler_Selected_plate_y = firstRowY + BowlerIndex * 34;
                // After the plate position is set, the row index is replaced by the bowler's
                // PlayerId, which is what BowlerScript reads.
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                Player_Available.Clear();
                Player_Available = null;
                selectBowler = false;
            }
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(playerTeamIndex));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * playerTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            gui.DrawTexture(47f, Bowler_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            int row = 0;
            // row increases only for listed bowlers, so it matches each player's position in the
            // bowlers list used for the plate.
            for (int player = 0; player < PlayerTeam.Count; player++)
            {
                if (PlayerTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                {
                    gui.Label(64f, firstRowY + row * 34, 270f, 75f, PlayerTeam[player].Name + "  (" + PlayerTeam[player].BowlerBowlingTypeLabel + ")", 14, SharedInstance.myChocklateColor);
                    gui.Label(440f, firstRowY + row * 34, 75f, 75f, "" + PlayerTeam[player].OverCount, 14, Color.white);
                    gui.Label(578f, firstRowY + row * 34, 75f, 75f, "" + PlayerTeam[player].Maidens, 14, SharedInstance.myChocklateColor);
                    gui.Label(707f, firstRowY + row * 34, 175f, 75f, "" + PlayerTeam[player].BowlerRuns, 14, SharedInstance.myChocklateColor);
                    gui.Label(840f, firstRowY + row * 34, 175f, 75f, "" + PlayerTeam[player].Wickets, 14, SharedInstance.myChocklateColor);
                    // A click selects only a bowler who is free to bowl; unavailable rows get the
                    // grey overlay instead.
                    if (gui.Button(47f, firstRowY + row * 34 - 2, 867f, 34f, "", GUIStyle.none) && PlayerTeam[player].isBowlerAvailable && PlayerTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Bowler_Selected_plate_y = firstRowY + row * 34;
                        BowlerIndex = PlayerTeam[player].PlayerId;
                    }
                    else if (!PlayerTeam[player].isBowlerAvailable || PlayerTeam[player].BowlerBowlingType == BOWLER_TYPE.NONE)
                    {
                        gui.DrawTexture(47f, firstRowY + row * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    }
                    row++;
                }
            }
            gui.Label(75f, 95f, 228f, 65f, "SELECT BOWLER", 20, Color.white);
        }
        else
        {
            // The computer picks a random free bowler using the same row-to-PlayerId mapping,
            // applies it right away and resumes play after four seconds.
            if (selectBowler)
            {
                ArrayList bowlers = new ArrayList();
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int player = 0; player < OpponentTeam.Count; player++)
                {
                    if (OpponentTeam[player].isBowlerAvailable && OpponentTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(OpponentTeam[player]);
                    }
                    if (OpponentTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(OpponentTeam[player]);
                    }
                }
                BowlerIndex = bowlers.IndexOf(Player_Available[Random.Range(0, Player_Available.Count)]);
                Bowler_Selected_plate_y = firstRowY + BowlerIndex * 34;
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
                Player_Available.Clear();
                Player_Available = null;
                setGameStateAfter(GAME_STATE.INGAME, 4f);
                selectBowler = false;
            }
            gui.DrawTexture(330f, 52f, 65f, 27f, flagTexture(opponentTeamIndex));
            gui.BeginGroup(405f, 52f, 201f, 25f, "");
            gui.DrawTexture(0f, -25 * opponentTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
            gui.EndGroup();
            timer++;
            if (timer >= 15)
            {
                timer = 0;
            }
            else
            {
                gui.DrawTexture(47f, Bowler_Selected_plate_y, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            }
            int row = 0;
            for (int player = 0; player < OpponentTeam.Count; player++)
            {
                if (OpponentTeam[player].BowlerBowlingType != BOWLER_TYPE.NONE)
                {
                    gui.Label(64f, firstRowY + row * 34, 270f, 75f, OpponentTeam[player].Name + "  (" + OpponentTeam[player].BowlerBowlingTypeLabel + ")", 14, SharedInstance.myChocklateColor);
                    gui.Label(440f, firstRowY + row * 34, 75f, 75f, "" + OpponentTeam[player].OverCount, 14, Color.white);
                    gui.Label(578f, firstRowY + row * 34, 75f, 75f, "" + OpponentTeam[player].Maidens, 14, SharedInstance.myChocklateColor);
                    gui.Label(707f, firstRowY + row * 34, 175f, 75f, "" + OpponentTeam[player].BowlerRuns, 14, SharedInstance.myChocklateColor);
                    gui.Label(840f, firstRowY + row * 34, 175f, 75f, "" + OpponentTeam[player].Wickets, 14, SharedInstance.myChocklateColor);
                    if (!OpponentTeam[player].isBowlerAvailable || OpponentTeam[player].BowlerBowlingType == BOWLER_TYPE.NONE)
                    {
                        gui.DrawTexture(47f, firstRowY + row * 34, 867f, 34f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    }
                    row++;
                }
            }
        }
        if (InGamecontroller.SharedInstance != null)
        {
            gui.Label(67f, 532f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
            gui.Label(389f, 532f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
            gui.Label(691f, 532f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
        }
        else
        {
            gui.Label(67f, 532f, 400f, 100f, "EXTRAS : ", 20, Color.white);
            gui.Label(389f, 532f, 400f, 100f, "OVERS : ", 20, Color.white);
            gui.Label(691f, 532f, 400f, 100f, "RUNS : ", 20, Color.white);
        }
        gui.DrawTexture(417f, 97f, 478f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
        // Play applies the player's chosen bowler, re-arms selection, cancels any timed switch,
        // hides banners and resumes at SHOW_PITCH.
        if (gui.Button(745f, 590f, 169f, 43f, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, null, ""))
        {
            if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
            {
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
            }
            selectBowler = true;
            stopAllCoroutine = false;
            StopAllCoroutines();
            Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
        }
    }

    /// <summary>
    /// First-innings summary: the batting side's score and run rate, the top three batsmen and
    /// bowlers, and the chase target for the other side.
    /// </summary>
    private void InningsEnd()
    {
        gui.DrawTexture(24f, 6f, 916f, 570f, IMAGE_TYPE.TEX_SCORE_COMMON_BG);
        gui.DrawTexture(137f, 3f, 65f, 27f, flagTexture(playerTeamIndex));
        gui.BeginGroup(216f, 25f, 201f, 25f, "");
        gui.DrawTexture(0f, -25 * playerTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
        gui.EndGroup();
        gui.Label(457f, 27f, 50f, 35f, "Vs", 24, Color.white);
        gui.DrawTexture(546f, 2f, 65f, 27f, flagTexture(opponentTeamIndex));
        gui.BeginGroup(626f, 25f, 201f, 25f, "");
        gui.DrawTexture(0f, -25 * opponentTeamIndex, 201f, 200f, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_201x200);
        gui.EndGroup();
        gui.DrawTexture(261f, 52f, 416f, 61f, IMAGE_TYPE.TEX_END_INNINGS_SCREEN);

        gui.Label(65f, 142f, 400f, 30f, " " + InGamecontroller.SharedInstance.TotalWicketsforPlay + " Wickets Match ", 18, Color.white);
        // The batting side is read from the saved isPlayerBatting key, and overs print as
        // completed overs plus balls, such as 7.3.
        gui.Label(65f, 205f, 650f, 35f, "  " + TEAMS[PlayerPrefs.GetInt("isPlayerBatting") == 1 ? playerTeamIndex : opponentTeamIndex] + "  "
            + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount + " of  "
            + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "  overs", 22, Color.white);
        // The rate divides runs by the full over allotment, not by overs bowled; 45 runs in a
        // 10-over match shows 4.5.
        gui.Label(83f, 245f, 400f, 35f, "R/R :  " + ((float)InGamecontroller.SharedInstance.CurrentMatchRuns / InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, Color.white);

        gui.BeginGroup(132f, 302f, 750f, 220f, " ");
        // Both lists are built once per visit: the batting side's full roster and the bowling
        // side's listed bowlers.
        if (playerSortedBattingTeamList == null && playerSortedBowlingTeamList == null)
        {
            playerSortedBattingTeamList = new List<Player_Details>();
            playerSortedBowlingTeamList = new List<Player_Details>();
            foreach (Player_Details batsman in PlayerPrefs.GetInt("isPlayerBatting") == 0 ? OpponentTeam : PlayerTeam)
            {
                playerSortedBattingTeamList.Add(batsman);
            }
            foreach (Player_Details bowler in PlayerPrefs.GetInt("isPlayerBatting") == 1 ? OpponentTeam : PlayerTeam)
            {
                if (bowler.BowlerBowlingType != BOWLER_TYPE.NONE)
                {
                    playerSortedBowlingTeamList.Add(bowler);
                }
            }
            // Sorting uses Player_Details' own comparers, so the display order follows
            // CompareByRuns and CompareByWickets.
            playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
            playerSortedBowlingTeamList.Sort(Player_Details.CompareByWickets);
        }
        // Shows up to three entries, fewer if a list is shorter.
        for (int rank = 0; rank < 3 && rank < playerSortedBattingTeamList.Count; rank++)
        {
            gui.Label(0f, 34 * rank - 6, 200f, 25f, "" + playerSortedBattingTeamList[rank].Name, 18, myBlueColor);
            gui.Label(250f, 34 * rank - 6, 150f, 25f, "" + playerSortedBattingTeamList[rank].BatsmanRuns + "(" + playerSortedBattingTeamList[rank].BallsPlayed + ")", 18, myBlueColor);
        }
        for (int rank = 0; rank < 3 && rank < playerSortedBowlingTeamList.Count; rank++)
        {
            gui.Label(415f, 34 * rank - 6, 200f, 25f, "" + playerSortedBowlingTeamList[rank].Name, 18, myBlueColor);
            gui.Label(665f, 34 * rank - 6, 150f, 25f, "" + playerSortedBowlingTeamList[rank].Wickets, 18, myBlueColor);
        }
        gui.EndGroup();

        // The chasing side starts at 0/0 against the over count picked through OverIndex.
        gui.Label(85f, 420f, 400f, 35f, "" + TEAMS[PlayerPrefs.GetInt("isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex] + "  0/0 of " + overs[OverIndex] + " overs", 20, Color.white);
        // The target is one more than the first-innings runs over the full allotment; 45 runs in
        // 10 overs needs 46, a rate of 4.6.
        gui.Label(84f, 455f, 400f, 35f, "Required R/R : " + ((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1) / InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, Color.white);
        gui.Label(85f, 512f, 600f, 35f, " " + TEAMS[PlayerPrefs.GetInt("isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex] + " Need " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win", 20, Color.white);

        // Continue drops the sorted lists so the next innings end rebuilds them, then lets the
        // controller set up the second innings.
        if (gui.Button(670f, 574f, 250f, 52f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            playerSortedBattingTeamList.Clear();
            playerSortedBowlingTeamList.Clear();
            playerSortedBattingTeamList = null;
            playerSortedBowlingTeamList = null;
            InGamecontroller.SharedInstance.SetInningEndVariables();
        }
    }

    /// <summary>
    /// Confirmation from the pause menu. Yes restores normal time before reloading the menu scene,
    /// since the pause left time stopped.
    /// </summary>
    private void Pause_Main_Menu()
    {
        gui.DrawTexture(0f, 238f, 720f, 319f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        gui.Label(295f, 257f, 390f, 280f, "DO YOU WANT TO RETURN \nTO\nMAIN MENU?", 24, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(510f, 484f, 148f, 37f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, null, ""))
        {
            Time.timeScale = 1f;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
        }
        if (gui.Button(332f, 484f, 148f, 37f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, null, ""))
        {
            // No returns to the screen that opened this dialog.
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }

    /// <summary>
    /// Shows the manager's own run and ball totals; Continue returns to the main menu.
    /// </summary>
    private void MatchResult_PopUp()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_GAME_OVER_BG);
        gui.Label(275f, 190f, 390f, 280f, "You have Scored \n" + CurrentMatchRuns + " Runs in " + NoOfBalls + " Balls ", 24, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(670f, 545f, 208f, 42f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Keeps the best run total for each wicket mode: the matching key is read, and overwritten
    /// only when the current runs are higher. Modes other than 3, 5 and 10 wickets are not
    /// recorded.
    /// </summary>
    private void GetHighScore()
    {
        switch (PlayerPrefs.GetInt("TotalWicketsforPlay"))
        {
            case 3:
                no_oldMatchRuns = PlayerPrefs.GetInt("no_oldMatchRuns");
                if (CurrentMatchRuns > no_oldMatchRuns)
                {
                    PlayerPrefs.SetInt("no_oldMatchRuns", CurrentMatchRuns);
                    no_oldMatchRuns = CurrentMatchRuns;
                }
                break;
            case 5:
                no_oldMatchRunsfiveWickets = PlayerPrefs.GetInt("no_oldMatchRunsfiveWickets");
                if (CurrentMatchRuns > no_oldMatchRunsfiveWickets)
                {
                    PlayerPrefs.SetInt("no_oldMatchRunsfiveWickets", CurrentMatchRuns);
                    no_oldMatchRunsfiveWickets = CurrentMatchRuns;
                }
                break;
            case 10:
                no_oldMatchRunsTenWickets = PlayerPrefs.GetInt("no_oldMatchRunsTenWickets");
                if (CurrentMatchRuns > no_oldMatchRunsTenWickets)
                {
                    PlayerPrefs.SetInt("no_oldMatchRunsTenWickets", CurrentMatchRuns);
                    no_oldMatchRunsTenWickets = CurrentMatchRuns;
                }
                break;
        }
    }

    /// <summary>
    /// Lists the best scores for 3, 5 and 10 wickets from the in-memory fields; each field is
    /// refreshed from PlayerPrefs only when GetHighScore runs for its mode. All three values are
    /// sent to the analytics logger on each call.
    /// </summary>
    private void DisplayHighScore()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_HIGH_SCORE);
        gui.Label(112f, 137f, 390f, 280f, "3 ", 24, myChocklateColor, TextAnchor.MiddleCenter);
        gui.Label(112f, 202f, 390f, 280f, "5 ", 24, myChocklateColor, TextAnchor.MiddleCenter);
        gui.Label(112f, 265f, 390f, 280f, "10 ", 24, myChocklateColor, TextAnchor.MiddleCenter);
        gui.Label(455f, 137f, 390f, 280f, "" + no_oldMatchRuns, 24, myBlueColor, TextAnchor.MiddleCenter);
        gui.Label(455f, 202f, 390f, 280f, "" + no_oldMatchRunsfiveWickets, 24, myBlueColor, TextAnchor.MiddleCenter);
        gui.Label(455f, 265f, 390f, 280f, "" + no_oldMatchRunsTenWickets, 24, myBlueColor, TextAnchor.MiddleCenter);
        FlurryIntegration.SharedInstance.LogEventsFlurry("3 Wickets High Score ::" + no_oldMatchRuns);
        FlurryIntegration.SharedInstance.LogEventsFlurry("5 Wickets High Score ::" + no_oldMatchRunsfiveWickets);
        FlurryIntegration.SharedInstance.LogEventsFlurry("10 Wickets High Score ::" + no_oldMatchRunsTenWickets);
        if (gui.Button(750f, 530f, 136f, 58f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, null, ""))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Sets isYouWin after a fixed five-second wait.
    /// </summary>
    private IEnumerator WaitForYouWin(float waittime)
    {
        yield return new WaitForSeconds(5f);
        isYouWin = true;
    }

    /// <summary>
    /// Result screen: draws the result popup, updates the high score, then builds a result sentence
    /// from the win, draw and batting flags. A draw leaves the sentence empty.
    /// </summary>
    private void GameDecision()
    {
        MatchResult_PopUp();
        GetHighScore();
        string shareMessage = "";
        // Outside the tournament the quick-match team indices name the sides; the tournament
        // branch below uses the tournament indices instead.
        if (!isMatchDraw && !isPlayingTournament)
        {
            if (isPlayerTeamWin)
            {
                if (isPlayerBatting)
                {
                    // The margin is counted in wickets when the player batted, as 10 minus wickets
                    // lost; WicketCount 3 gives "by 7 wickets". When the player bowled, it is
                    // counted in runs, as TargetRuns minus CurrentMatchRuns.
                    shareMessage = "I am playing Cricket Unlimited and  I won by playing " + Teams_lowerCase[playerTeamIndex] + " team and defeated " + Teams_lowerCase[opponentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    shareMessage = "I am playing Cricket Unlimited and I won by playing " + Teams_lowerCase[playerTeamIndex] + " team and defeated " + Teams_lowerCase[opponentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns) + " runs.";
                }
            }
            else if (!isPlayerBatting)
            {
                shareMessage = "I am playing Cricket Unlimited and I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " + Teams_lowerCase[opponentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
            }
            else
            {
                shareMessage = "I am playing Cricket Unlimited and I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " + Teams_lowerCase[opponentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns) + " runs.";
            }
        }
        else if (isPlayingTournament && !isMatchDraw)
        {
            // Same wording and margin rules as above, with the tournament's player and opponent
            // indices.
            if (isPlayerTeamWin)
            {
                if (isPlayerBatting)
                {
                    shareMessage = "I am playing Cricket Unlimited and I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    shareMessage = "I am playing Cricket Unlimited and I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns) + " runs.";
                }
            }
            else if (!isPlayerBatting)
            {
                shareMessage = "I am playing Cricket Unlimited and I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
            }
            else
            {
                shareMessage = "I am playing Cricket Unlimited and I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns) + " runs.";
            }
        }
    }

    /// <summary>
    /// The round and win counters are read back from PlayerPrefs before the increment, so the field
    /// and the stored value stay the same.
    /// </summary>
    private void updateTournamentRoundIndex()
    {
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        playerTournamentRoundIndex++;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
    }

    private void updateTournamentWinCount()
    {
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        playerTournamentWinCount++;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
    }

    /// <summary>
    /// Moves a running tournament to the semifinal stage after a match: three wins, round 2, team
    /// selection marked done, and the jump item locked again.
    /// </summary>
    private void setJumpToSemiFinal_from_MatchEnd()
    {
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
        playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
        playerTournamentRoundIndex = 2;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
        Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
    }

    /// <summary>
    /// Menu version of the jump: it sets the round to SEMI_FINAL and three wins but leaves the item
    /// unlocked until OtherSelectionTour starts the match.
    /// </summary>
    private void setJumpToSemiFinal_From_Menu()
    {
        playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
        playerTournamentRoundIndex = (int)TOURNAMENT.SEMI_FINAL;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
    }

    /// <summary>
    /// Elimination dialog: OK clears all tournament progress and returns to the main menu scene.
    /// </summary>
    private void Tournament_Lose_PopUp()
    {
        gui.DrawTexture(192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(300f, 210f, 350f, 150f, "You Are Not Qualified For Next Round", 20, Color.white, TextAnchor.UpperCenter);
        if (gui.Button(425f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, null, ""))
        {
            TournamentLoseFlag = false;
            resetTournament();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Records the player's match in the group table and simulates the round's other group match. A
    /// win gives 2 points and a draw 1 to each side; the win case is checked first.
    /// </summary>
    private void setGroupTablePoints()
    {
        if (isPlayerTeamWin)
        {
            GroupTable[playerTeamGroupIndex, 0]++;
            GroupTable[playerTeamGroupIndex, 3] += 2;
            GroupTable[opponentTeamGroupindex, 1]++;
        }
        else if (isMatchDraw)
        {
            GroupTable[playerTeamGroupIndex, 2]++;
            GroupTable[opponentTeamGroupindex, 2]++;
            GroupTable[playerTeamGroupIndex, 3]++;
            GroupTable[opponentTeamGroupindex, 3]++;
        }
        else if (!isPlayerTeamWin)
        {
            GroupTable[playerTeamGroupIndex, 1]++;
            GroupTable[opponentTeamGroupindex, 0]++;
            GroupTable[opponentTeamGroupindex, 3] += 2;
        }

        // Each other team wins its simulated match with a 60 percent chance (Random.Range 0 to 99
        // below 60), but only if the 2 points keep it at or below the player's points. With the
        // player on 4, a team on 2 can reach 4, but a team on 4 always gets a loss.
        if (Random.Range(0, 100) < 60 && GroupTable[otherGroupTeam_1, 3] + 2 <= GroupTable[playerTeamGroupIndex, 3])
        {
            GroupTable[otherGroupTeam_1, 0]++;
            GroupTable[otherGroupTeam_1, 3] += 2;
        }
        else
        {
            GroupTable[otherGroupTeam_1, 1]++;
        }
        if (Random.Range(0, 100) < 60 && GroupTable[otherGroupTeam_2, 3] + 2 <= GroupTable[playerTeamGroupIndex, 3])
        {
            GroupTable[otherGroupTeam_2, 0]++;
            GroupTable[otherGroupTeam_2, 3] += 2;
        }
        else
        {
            GroupTable[otherGroupTeam_2, 1]++;
        }
        // The table is saved right away so the standings survive scene loads.
        saveGroupTable();
    }

    /// <summary>
    /// Builds an 11-player roster for a TEAMS index from the '#'-separated tables. Each entry's
    /// position becomes its PlayerId, and an index outside TEAMS or a name missing from a table
    /// throws.
    /// </summary>
    private List<Player_Details> GetTeamInfo(int TeamIndex)
    {
        List<Player_Details> team = new List<Player_Details>();
        char[] separator = new char[] { '#' };
        string teamName = (string)TEAMS[TeamIndex];
        string[] names = Team[teamName].Split(separator);
        string[] batsmanTypes = BatsMan_Type[teamName].Split(separator);
        string[] bowlingTypes = Bowler_Bowling_Type[teamName].Split(separator);
        for (int player = 0; player < names.Length; player++)
        {
            Player_Details details = new Player_Details();
            details.PlayerId = player;
            details.Name = names[player];
            details.BatsmanTypeLabel = batsmanTypes[player];
            // Exactly "RH" gives a right-handed batsman; every other label gives a left-handed
            // one.
            details.batsManType = details.BatsmanTypeLabel.Equals("RH") ? BATSMAN_TYPE.RH_BATSMAN : BATSMAN_TYPE.LH_BATSMAN;
            details.BowlerBowlingTypeLabel = bowlingTypes[player];
            switch (bowlingTypes[player])
            {
                case "Fast":
                    details.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
                    break;
                case "Medium Fast":
                    details.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                    break;
                case "Spin":
                    details.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
                    break;
            }
            team.Add(details);
        }
        return team;
    }

    /// <summary>
    /// Recomputes the tournament state from PlayerPrefs and TournamentplayerTeamIndex: round, wins,
    /// group side and position, opponent and ground. The group fields must be set before
    /// GetTournamentOpponentTeam, which reads isPlayerInGroupA.
    /// </summary>
    public void setTournamentParameters()
    {
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
        // Group membership is kept as a bool in memory and stored inverted (0 for Group A, 1 for
        // Group B), which setGameData reads back.
        if (Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
        {
            isPlayerInGroupA = true;
            PlayerPrefs.SetInt("isPlayerInGroupA", 0);
            playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        else
        {
            isPlayerInGroupA = false;
            PlayerPrefs.SetInt("isPlayerInGroupA", 1);
            playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        // Also sets TourGroundIndex and the group indices used by setGroupTablePoints, so this
        // call must run before the ground is saved on the next line.
        TournamentOppenentTeamIndex = GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);
        PlayerPrefs.SetInt("GroundIndex", TourGroundIndex);
        PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
    }

    /// <summary>
    /// Returns the TEAMS index of this round's opponent and sets the ground as a side effect. Group
    /// rounds read the fixture table; the semifinal and final draw from the other group and persist
    /// the pick so repeated calls return the same team.
    /// </summary>
    private int GetTournamentOpponentTeam(string playerTeamName)
    {
        updatePlayerTournamentRoundIndex = true;
        ArrayList otherGroup = isPlayerInGroupA ? Group_B : Group_A;
        // Group rounds 0 to 2. For INDIA in round 0 the fixtures list SOUTH AFRICA at SWALEC, so
        // the opponent is TEAMS index 2, TourGroundIndex is 2 and opponentTeamGroupindex is 2
        // within Group_B.
        if (playerTournamentRoundIndex <= 2)
        {
            string[] fixtures = Matches[playerTeamName].Split('#');
            TourGroundIndex = GROUND.IndexOf(fixtures[playerTournamentRoundIndex + 3]);
            ArrayList ownGroup = isPlayerInGroupA ? Group_A : Group_B;
            opponentTeamGroupindex = ownGroup.IndexOf(fixtures[playerTournamentRoundIndex]);
            // The other two fixtures of this round give the teams that play each other. For INDIA
            // in round 0 these are WEST INDIES (row 3) and PAKISTAN (row 1).
            switch (playerTournamentRoundIndex)
            {
                case 0:
                    otherGroupTeam_1 = ownGroup.IndexOf(fixtures[1]);
                    otherGroupTeam_2 = ownGroup.IndexOf(fixtures[2]);
                    break;
                case 1:
                    otherGroupTeam_1 = ownGroup.IndexOf(fixtures[2]);
                    otherGroupTeam_2 = ownGroup.IndexOf(fixtures[0]);
                    break;
                case 2:
                    otherGroupTeam_1 = ownGroup.IndexOf(fixtures[0]);
                    otherGroupTeam_2 = ownGroup.IndexOf(fixtures[1]);
                    break;
            }
            // Clears any earlier knockout picks so a new tournament draws fresh semifinal and
            // final opponents.
            PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
            PlayerPrefs.SetInt("FinalTeamIndex", -1);
            return TEAMS.IndexOf(fixtures[playerTournamentRoundIndex]);
        }
        // Semifinal: on the first call, a random half of the other group is chosen (positions 0–1
        // or 2–3), then one team within it. Each choice takes its first option for 51 of the 100
        // Random.Range values.
        if (playerTournamentRoundIndex == (int)TOURNAMENT.SEMI_FINAL)
        {
            if (PlayerPrefs.GetInt("SemiFinalTeamIndex") == -1)
            {
                if (Random.Range(0, 100) <= 50)
                {
                    selectFromPart1(otherGroup);
                }
                else
                {
                    selectFromPart2(otherGroup);
                }
                // Ground follows the pick: positions 0 and 1 play at ground 0, positions 2 and 3
                // at ground 2.
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    TourGroundIndex = 0;
                }
                else
                {
                    TourGroundIndex = 2;
                }
                return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
            }
            if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
            {
                TourGroundIndex = 0;
            }
            else
            {
                TourGroundIndex = 2;
            }
            return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
        }
        // Final: always ground 1. The opponent comes from the half of the other group that the
        // semifinal opponent was not in, so a semifinal pick at position 1 leads to a final
        // against position 2 or 3.
        if (playerTournamentRoundIndex == (int)TOURNAMENT.FINAL)
        {
            TourGroundIndex = 1;
            if (PlayerPrefs.GetInt("FinalTeamIndex") == -1)
            {
                if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
                {
                    selectFromFinalPart2();
                }
                else
                {
                    SelectFromFinalPart1();
                }
                return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
            }
            return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
        }
        // Any other round index resets the tournament and returns TEAMS index 0.
        resetTournament();
        return 0;
    }

    /// <summary>
    /// Clears every stored tournament key and the in-memory counters; the knockout picks go back to
    /// -1.
    /// </summary>
    private void resetTournament()
    {
        PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
        PlayerPrefs.SetInt("FinalTeamIndex", -1);
        PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
        PlayerPrefs.SetInt("playerTournamentWinCount", 0);
        playerTournamentWinCount = 0;
        playerTournamentRoundIndex = 0;
        // Only the in-memory table is zeroed here; the stored keys keep their values until
        // saveGroupTable runs.
        ResetGroupsPointTable();
    }

    /// <summary>
    /// Stores semifinal position 0 or 1 within the other group; the first option covers 51 of 100
    /// outcomes. The argument is not read.
    /// </summary>
    private void selectFromPart1(ArrayList Group)
    {
        if (Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Stores semifinal position 2 or 3, with the same 51 to 49 split.
    /// </summary>
    private void selectFromPart2(ArrayList Group)
    {
        if (Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Stores final opponent position 0 or 1, used when the semifinal opponent came from positions
    /// 2 or 3.
    /// </summary>
    private void SelectFromFinalPart1()
    {
        if (Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Stores final opponent position 2 or 3, used when the semifinal opponent came from positions
    /// 0 or 1.
    /// </summary>
    private void selectFromFinalPart2()
    {
        if (Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Adds coinsEarned to the running total and saves it at once. The in-game controller, when
    /// present, receives only this award for display. A negative amount lowers the total, with no
    /// floor.
    /// </summary>
    public void updateTotalcoinsEarned(int coinsEarned)
    {
        TotalCoinsEarned += coinsEarned;
        PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
        if (InGamecontroller.SharedInstance != null)
        {
            InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
        }
    }
}
