// Part of the start (stubs/Player): stands in for the engine's "InGame" scene and its prefabs; builds them in code out
// of the game's own components, with the names, tags, layers and inspector fields the scripts look up.
using System;
using UnityEngine;

namespace Player
{
	public static class InGameLevel
	{
		// ---- Places: 1 unit = 0.1 m, y up, pitch along z, batting end +z (see "Geometry" in the coordination notes) ----
		static readonly Vector3 BattingStumps = new Vector3(0, 0, 100), BowlingStumps = new Vector3(0, 0, -100);
		static readonly Vector3 StumpsBoxCenter = new Vector3(0, 3.6f, 8), StumpsBoxSize = new Vector3(3.2f, 7.2f, 16);
		static readonly Vector3 SwipePoint = new Vector3(0, 0, 88);
		// Striker's ground (his stance) at the keeper end, at the bowler end; the runner's at the keeper end, at the bowler end.
		static readonly Vector3[] RunPositions = { new Vector3(4, 0, 92), new Vector3(4, 0, -92), new Vector3(-4, 0, 92), new Vector3(-4, 0, -92) };
		static readonly Vector3 BatsmanBoxCenter = new Vector3(0, 9, 0), BatsmanBoxSize = new Vector3(5, 18, 4);
		static readonly Vector3 BatsmanEnter = new Vector3(150, 0, 250), RunnerEnter = new Vector3(165, 0, 240), Exit = new Vector3(150, 0, 250);
		static readonly Vector3 RunUpLeft = new Vector3(8, 0, -300), RunUpRight = new Vector3(-8, 0, -300);
		static readonly Vector3 ReleaseLeft = new Vector3(4, 20, -92), ReleaseRight = new Vector3(-4, 20, -92);
		static readonly Vector3 BallRest = new Vector3(4, 20, -92);
		const float BallRadius = 0.4f;
		const float CursorXLimit = 20, CursorYLimit = 95;
		static readonly float[] LengthZ = { 85, 65, 45, 25, 8 };			// BALL_LENGTH_TYPES order
		const int BowlingMaxSpeed = 150, BowlingMinSpeed = 90, IndicatorLength = 196;
		static readonly Vector3 KeeperRH = new Vector3(-3, 0, 130), KeeperLH = new Vector3(3, 0, 130), KeeperAtStumps = new Vector3(-4, 0, 106);
		static readonly Vector3 StumpingRH = new Vector3(-4, 0, 106), StumpingLH = new Vector3(4, 0, 106);
		static readonly Vector3 KeeperBoxCenter = new Vector3(0, 10, 0), KeeperBoxSize = new Vector3(40, 20, 20), KeeperBallInHand = new Vector3(0, 8, -2);
		const float PlanesZ = 160, PlanesHeight = 40, PlanesDepth = 2;
		static readonly string[] PlaneNames = { "WK_LONG_OFF_SIDE", "WK_OFF_SIDE", "WK_FRONT_SIDE", "WK_LEG_SIDE", "WK_LONG_LEG_SIDE" };
		static readonly float[] PlaneEdgesX = { -60, -20, -6, 6, 16, 60 };
		static readonly Vector3 UmpireSpot = new Vector3(0, 0, -120);
		static readonly Vector3 FielderControllerCenter = new Vector3(0, 10, 0); const float FielderControllerRadius = 12;
		static readonly Vector3 FielderBallInHand = new Vector3(2, 12, 2);
		static readonly Vector3 RunnerColliderCenter = new Vector3(0, 9, 0); const float RunnerColliderRadius = 4;
		// Free fielders, offsets from the striker's stumps for a right-hander (off side -x); a left-hander's are mirrored.
		static readonly Vector2[] FieldOffsets = { new Vector2(-55, 35), new Vector2(-140, 0), new Vector2(-150, -90), new Vector2(-60, -200),
			new Vector2(60, -200), new Vector2(150, -90), new Vector2(140, 0), new Vector2(120, 200), new Vector2(-120, 200) };
		// Spread of each fielding set-up (Normal 1-3, Open 1-4, Defend 1-3).
		static readonly float[] FieldScales = { 1.0f, 1.1f, 1.2f, 0.8f, 0.85f, 0.9f, 0.95f, 1.4f, 1.6f, 1.8f };
		const float BoundaryRadius = 650, BoundaryDepth = 20, BoundaryHeight = 300; const int BoundaryBoxes = 36;
		static readonly Vector3 GroundCenter = new Vector3(0, -1, 0), GroundSize = new Vector3(2000, 2, 2000);
		static readonly Vector3 CameraPitchView = new Vector3(0, 40, 150), CameraPitchLookAt = new Vector3(0, 0, 40), CameraPanStart = new Vector3(0, 50, -350);
		static readonly Vector3 CameraGroundView = new Vector3(0, 500, -800), CameraTossView = new Vector3(0, 20, -60), CameraTossLookAt = new Vector3(0, 10, 0);
		static readonly Vector3 CameraUmpireView = new Vector3(0, 30, -60), CameraStumpingView = new Vector3(-40, 25, 110);
		const float StadiumCameraRadius = 720, StadiumCameraHeight = 150; const int StadiumCameraCount = 8;
		static readonly Vector3 CheerGirlsSpot = new Vector3(0, 0, -660), LogoSpot = new Vector3(0, 25, -670), CameraCheerView = new Vector3(0, 30, -560);
		static readonly float[] CheerGirlsX = { -30, -10, 10, 30 };
		const float CameraFieldOfView = 60;

		// ---- Clip lengths (seconds) ----
		static readonly float[] FielderClips = { -2.0f, -0.7f, 1.6f, -1.2f, 1.0f, 1.3f, 1.5f, 1.2f, 1.0f };	// FIELDER_STATES order
		static readonly float[] KeeperClips = { -2.0f, 1.0f, 1.0f, 1.4f, 1.4f, 1.2f, 1.2f, 1.0f, 1.0f, 1.5f, 0.8f, -0.7f, 1.3f };	// WICKET_KEEPER_STATES
		static readonly float[] StumpsClips = { 1.0f, 1.0f, 1.0f, 1.0f, 0.8f, 0.8f, 0.8f, 0.8f, 0.8f, 0.8f, 0.1f };	// STUMPS_ANIMATION
		// BOWLER_STATES by value (7-10, 13, 14 have no state: no clip); a negative length loops.
		static readonly float[] BowlerClips = { -2.0f, 0.5f, -0.7f, 1.0f, 1.0f, -1.0f, 1.0f, 0, 0, 0, 0, -0.7f, -0.8f, 0, 0, -1.0f };
		// BATSMAN_STATES order: HOOK..PULL, IDLE_TAP, RUN, IDLE_STAND, IDLE_STAND_TO_TAP, SKIP_SHOT, RUNNER_STAND, RUNNER_RUNUP,
		// CANCEL_RUN, HOOK_RETURN..PULL_RETURN, CREASE_BAT, DISSAPOINTMENT, EXIT_GROUND, ENTER_GROUND_TYPE_1/_2, NONE.
		static readonly float[] BatsmanClips = { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, -1.0f, -0.8f, -1.0f, 0.3f, 0.6f, -1.0f, -1.0f,
			0.4f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 2.0f, -1.0f, -1.0f, -1.0f, 1.0f };
		const float UmpireIdleClip = 2.0f, UmpireSignalClip = 1.5f;
		const float PitchPanClip = 2.5f, TossClip = 4.0f, DanceClip = 2.0f, EffectClip = 0.5f, TrailTime = 0.5f;

		public static void Build()
		{
			RegisterResources();

			// Cameras
			GameObject mainCamera = Obj("Main Camera", CameraPitchView, null);
			mainCamera.tag = "MainCamera";
			mainCamera.AddComponent<Camera>().fieldOfView = CameraFieldOfView;
			Clips(mainCamera, new[] { "PitchPan" }, new[] { PitchPanClip });
			mainCamera.animation.playAutomatically = false;
			mainCamera.transform.LookAt(CameraPitchLookAt);
			Camera shotAccuracyCamera = OffCamera("ShotAccuracyCamera"), runningCamera = OffCamera("BatsManRunningCamera");
			Camera effectCamera = OffCamera("EffectCamera"), trailCamera = OffCamera("TrailCamera");
			trailCamera.enabled = true;

			// The field
			GameObject ground = Obj("Ground", Vector3.zero, null);
			ground.tag = "Ground";
			Box(ground, GroundCenter, GroundSize, false);
			for (int i = 0; i < BoundaryBoxes; i++)
			{
				float a = i * 360f / BoundaryBoxes;
				GameObject b = Obj("Boundary_" + i, Quaternion.Euler(0, a, 0) * new Vector3(0, 0, BoundaryRadius + BoundaryDepth / 2), null);
				b.transform.rotation = Quaternion.Euler(0, a, 0);
				b.tag = "StadiumBoundary";
				Box(b, new Vector3(0, BoundaryHeight / 2, 0), new Vector3(2 * Mathf.PI * (BoundaryRadius + BoundaryDepth) / BoundaryBoxes, BoundaryHeight, BoundaryDepth), true);
			}
			GameObject bowlingStumps = Obj("Stumps_Bowler", BowlingStumps, null);
			Box(bowlingStumps, new Vector3(StumpsBoxCenter.x, StumpsBoxCenter.y, -StumpsBoxCenter.z), StumpsBoxSize, true);
			for (int i = 0; i < PlaneNames.Length; i++)
			{
				GameObject p = Obj(PlaneNames[i], new Vector3((PlaneEdgesX[i] + PlaneEdgesX[i + 1]) / 2, PlanesHeight / 2, PlanesZ), null);
				p.layer = 9;
				Box(p, Vector3.zero, new Vector3(PlaneEdgesX[i + 1] - PlaneEdgesX[i], PlanesHeight, PlanesDepth), true);
			}

			// The swipe point, the ball and its cursor, the length markers
			GameObject swipe = Obj("Swipe_Direction_Indicator", SwipePoint, null);
			GameObject ball = Obj("Ball", BallRest, null);
			ball.tag = "Ball";
			ball.AddComponent<MeshRenderer>();
			SphereCollider ballCollider = ball.AddComponent<SphereCollider>();
			ballCollider.radius = BallRadius; ballCollider.isTrigger = true;
			Rigidbody ballBody = ball.AddComponent<Rigidbody>();
			ballBody.useGravity = false;
			GameObject cursor = Obj("Ball_Cursor", Vector3.zero, null);
			cursor.tag = "Ball_Cursor";
			Obj("Ball_Cursor_Marker", Vector3.zero, cursor.transform).AddComponent<MeshRenderer>();
			BallCursor ballCursor = cursor.AddComponent<BallCursor>();
			ballCursor.xLimit = CursorXLimit; ballCursor.yLimit = CursorYLimit;
			BallScript ballScript = ball.AddComponent<BallScript>();
			ballScript.BallCursor = cursor.transform;
			Transform[] lengths = new Transform[LengthZ.Length];
			for (int i = 0; i < LengthZ.Length; i++)
				lengths[i] = Obj("Length_" + (BALL_LENGTH_TYPES)i, new Vector3(0, 0, LengthZ[i]), null).transform;
			BallIndicatorScript indicator = Obj("BallIndicator", Vector3.zero, null).AddComponent<BallIndicatorScript>();
			indicator.BallLengthTypes = lengths;
			indicator.bowlingMaxSpeed = BowlingMaxSpeed; indicator.bowlingMinSpeed = BowlingMinSpeed;
			indicator.indicatorLength = IndicatorLength;
			indicator.swipeIndicator = swipe.transform;

			// Players
			GameObject playerBatsman = Person("playerBatsMan_RH", RunPositions[0], 180);
			GameObject opponentBatsman = Person("OpponentBatsMan_RH", RunPositions[0], 180);
			GameObject runner = Person("Runner", RunPositions[3], 180);
			AnimationClip[] batsmanClips = Clips(playerBatsman, Names("", typeof(BATSMAN_STATES)), BatsmanClips);
			Clips(opponentBatsman, Names("", typeof(BATSMAN_STATES)), BatsmanClips);
			Clips(runner, Names("", typeof(BATSMAN_STATES)), BatsmanClips);
			Box(playerBatsman, BatsmanBoxCenter, BatsmanBoxSize, true);
			Box(opponentBatsman, BatsmanBoxCenter, BatsmanBoxSize, true);
			playerBatsman.AddComponent<BatsmanScript>();
			opponentBatsman.AddComponent<BatsmanScript>();
			CapsuleCollider runnerCollider = runner.AddComponent<CapsuleCollider>();
			runnerCollider.center = RunnerColliderCenter; runnerCollider.radius = RunnerColliderRadius; runnerCollider.isTrigger = true;
			CharacterController runnerController = runner.AddComponent<CharacterController>();
			runnerController.center = RunnerColliderCenter; runnerController.radius = RunnerColliderRadius;
			runner.AddComponent<Runner>();
			GameObject bowler = Person("Bowler", RunUpLeft, 0);
			BowlerScript bowlerScript = bowler.AddComponent<BowlerScript>();
			bowlerScript.RunUpPositions = new[] { Obj("BowlerRunUpStart_Left", RunUpLeft, null).transform, Obj("BowlerRunUpStart_Right", RunUpRight, null).transform };
			bowlerScript.ReleasePositions = new[] { Obj("BowlerRelease_Left", ReleaseLeft, null).transform, Obj("BowlerRelease_Right", ReleaseRight, null).transform };
			bowlerScript.animationClip = Clips(bowler, Names("", typeof(BOWLER_STATES), BowlerClips.Length), BowlerClips);
			GameObject umpire = Person("Umpire", UmpireSpot, 0);
			string[] umpireClips = Names("", typeof(UMPIRE_DECISION));
			float[] umpireLengths = new float[umpireClips.Length];
			for (int i = 0; i < umpireLengths.Length; i++) umpireLengths[i] = i == (int)UMPIRE_DECISION.IDLE ? UmpireIdleClip : UmpireSignalClip;
			Umpire umpireScript = umpire.AddComponent<Umpire>();
			umpireScript.animationClip = Clips(umpire, umpireClips, umpireLengths);

			GameObject keeper = Person("WicketKeeper", KeeperRH, 180);
			Box(keeper, KeeperBoxCenter, KeeperBoxSize, true);
			WicketKeeper keeperScript = keeper.AddComponent<WicketKeeper>();
			keeperScript.animationClip = Clips(keeper, Names("Keeper_", typeof(WICKET_KEEPER_STATES)), KeeperClips);
			keeperScript.idleAnimationSpeed = keeperScript.stumpingAnimationSpeed = keeperScript.catchAnimationSpeed = keeperScript.RunAnimationSpeed = 1;
			keeperScript.IdlePosition = Obj("WK_IdlePosition", KeeperRH, null).transform;
			keeperScript.IdlePosition.eulerAngles = new Vector3(0, 180, 0);
			keeperScript.RightSidePosition = Obj("WK_RightSidePosition", KeeperRH, null).transform;
			keeperScript.LeftSidePosition = Obj("WK_LeftSidePosition", KeeperLH, null).transform;
			keeperScript.RH_StumpingPosition = Obj("WK_RH_StumpingPosition", StumpingRH, null).transform;
			keeperScript.RH_StumpingPosition.eulerAngles = new Vector3(0, 180, 0);
			keeperScript.LH_StumpingPosition = Obj("WK_LH_StumpingPosition", StumpingLH, null).transform;
			keeperScript.LH_StumpingPosition.eulerAngles = new Vector3(0, 180, 0);
			keeperScript.StumpPosition = Obj("WK_StumpPosition", KeeperAtStumps, null).transform;
			GameObject keeperBall = Obj("BallPosition", keeper.transform.position + KeeperBallInHand, keeper.transform);
			keeperBall.AddComponent<MeshRenderer>().enabled = false;
			keeperScript.BallPosition = keeperBall.transform;

			// Fielders: nine free ones, then the one that takes over from the bowler
			for (int i = 0; i <= FieldOffsets.Length; i++)
			{
				bool bowlerFielder = i == FieldOffsets.Length;
				Vector3 at = bowlerFielder ? RunUpLeft : BattingStumps + new Vector3(FieldOffsets[i].x, 0, FieldOffsets[i].y);
				GameObject f = Person(bowlerFielder ? "Fielder_Bowler" : "Fielder_" + (i + 1), at, 0);
				f.tag = "Fielder_Body";
				CharacterController cc = f.AddComponent<CharacterController>();
				cc.center = FielderControllerCenter; cc.radius = FielderControllerRadius;
				Fielder fielder = f.AddComponent<Fielder>();
				fielder.animationClip = Clips(f, Names("Fielder_", typeof(FIELDER_STATES)), FielderClips);
				fielder.idleAnimationSpeed = fielder.moveAnimationspeed = fielder.throwAnimationSpeed = fielder.walkAnimationSpeed = 1;
				fielder.walkMovespeed = 20;
				fielder.Ball = ball.transform;
				fielder.Swipe = swipe.transform;
				fielder.NearPointToBall = Obj("NearPointToBall", at, f.transform).transform;
				GameObject inHand = Obj("BallPosition", at + FielderBallInHand, f.transform);
				inHand.AddComponent<MeshRenderer>().enabled = false;
				fielder.ballPosition = inHand.transform;
				if (bowlerFielder) fielder.Bowler = bowler.transform;
			}

			// Cheer girls and the logo
			CheerGirls cheerGirls = Obj("CheerGirls", CheerGirlsSpot, null).AddComponent<CheerGirls>();
			cheerGirls.Girls = new Animation[CheerGirlsX.Length];
			for (int i = 0; i < CheerGirlsX.Length; i++)
			{
				GameObject g = Person("CheerGirl_" + (i + 1), CheerGirlsSpot + new Vector3(CheerGirlsX[i], 0, 0), 0);
				g.transform.parent = cheerGirls.transform;
				Clips(g, new[] { "Dance" }, new[] { -DanceClip });
				cheerGirls.Girls[i] = g.animation;
				g.SetActive(false);
			}
			Obj("CheerGirlsBeltarixLogo", LogoSpot, null).AddComponent<MeshRenderer>().enabled = false;

			// Camera places
			CameraManager cameraManager = Obj("CameraManager", Vector3.zero, null).AddComponent<CameraManager>();
			cameraManager.ShotAccuracyCamera = shotAccuracyCamera;
			cameraManager.BatsManRunningCamera = runningCamera;
			cameraManager.PitchLookAt = Obj("Camera_PitchLookAt", CameraPitchLookAt, null).transform;
			cameraManager.GroundView = Place("Camera_GroundView", CameraGroundView, Vector3.zero);
			cameraManager.TossView = Place("Camera_TossView", CameraTossView, CameraTossLookAt);
			cameraManager.PitchPanStart = Place("Camera_PitchPanStart", CameraPanStart, CameraPitchLookAt);
			cameraManager.PitchView = Place("Camera_PitchView", CameraPitchView, CameraPitchLookAt);
			cameraManager.UmpireView = Place("Camera_UmpireView", CameraUmpireView, UmpireSpot);
			cameraManager.StumpingView = Place("Camera_StumpingView", CameraStumpingView, BattingStumps);
			cameraManager.CheerGirlsLookAt = Obj("Camera_CheerGirlsLookAt", LogoSpot, null).transform;
			cameraManager.CheerGirlsView = Place("Camera_CheerGirlsView", CameraCheerView, LogoSpot);
			cameraManager.StadiumCameras = new Transform[StadiumCameraCount];
			for (int i = 0; i < StadiumCameraCount; i++)
				cameraManager.StadiumCameras[i] = Place("Camera_Stadium_" + i, Quaternion.Euler(0, i * 360f / StadiumCameraCount, 0) * new Vector3(0, StadiumCameraHeight, StadiumCameraRadius), Vector3.zero);

			// Overlays and controls
			Obj("TapControl", Vector3.zero, null).AddComponent<TapControl>();
			Obj("Banners", Vector3.zero, null).AddComponent<Banners>();
			Obj("Effects", Vector3.zero, null).AddComponent<Effects>();
			GameObject effects = Obj("EffectHandler", Vector3.zero, null);
			EffectHandler effectHandler = effects.AddComponent<EffectHandler>();
			effectHandler.effectCamera = effectCamera;
			effectHandler.glowRight = Shown("Glow_Right", effects.transform);
			effectHandler.glowLeft = Shown("Glow_Left", effects.transform);
			effectHandler.Yellow_Patch = Shown("Yellow_Patch", effects.transform);
			effectHandler.BlurEffect = Shown("Blur_Effect", effects.transform);
			effectHandler.EffectType = Shown("Effect_Plane", effects.transform);
			Clips(effectHandler.EffectType, new[] { "EffectZoom" }, new[] { EffectClip });
			effectHandler.EffectUmpireDecision = effectHandler.EffectType.animation;
			SwipeTrail swipeTrail = Obj("SwipeTrail", Vector3.zero, null).AddComponent<SwipeTrail>();
			swipeTrail.TrailCamera = trailCamera;
			swipeTrail.swipeParticle = ((GameObject)Resources.Load("Prefabs/SwipeParticle")).transform;
			Obj("Tutorial", Vector3.zero, null).AddComponent<Tutorial>();
			GameObject fps = Obj("FPS", Vector3.zero, null);
			fps.AddComponent<GUIText>();
			fps.AddComponent<FPSHUD>();
			Obj("ApplicationManager", Vector3.zero, null).AddComponent<ApplicationManager>();

			// The controller
			GameObject controllerObject = Obj("InGamecontroller", Vector3.zero, null);
			InGamecontroller controller = controllerObject.AddComponent<InGamecontroller>();
			controller.playerBatsMan_RH = playerBatsman.transform;
			controller.OpponentBatsMan_RH = opponentBatsman.transform;
			controller.RunPositons = new Transform[RunPositions.Length];
			for (int i = 0; i < RunPositions.Length; i++) controller.RunPositons[i] = Obj("RunPosition_" + i, RunPositions[i], null).transform;
			// Unity's Material has no parameterless constructor and needs a Shader or another
			// Material; the stub's materials here are made from nothing.
			controller.playerMaterial = new Material(); controller.playerPropsMaterial = new Material();
			controller.opponentMaterial = new Material(); controller.opponentPropsMaterial = new Material();
			controller.RunnerMaterial = new Material(); controller.RunnerPropsMaterial = new Material();
			controller.fielderMaterial = new Material(); controller.FielderPropsMaterial = new Material();
			controller.stumps = ((GameObject)Resources.Load("Prefabs/Stumps_Batsman")).transform;
			controller.ExitPosition = Obj("ExitPosition", Exit, null).transform;
			controller.BatsManEnterPosition = Obj("BatsManEnterPosition", BatsmanEnter, null).transform;
			controller.RunnerEnterPosition = Obj("RunnerEnterPosition", RunnerEnter, null).transform;
			controller.BatsmanAnimationClips = batsmanClips;
		}

		static void RegisterResources()
		{
			// Unity has no Resources.Register, and its Resources.Load reads assets packed from
			// Resources folders; here each path is mapped to a lambda that builds the object in
			// code.
			foreach (string ground in new[] { "BRIT OVAL", "EDGBASTON", "SWALEC" })
				Resources.Register("Prefabs/Stadium/" + ground, () => Stadium(ground));
			Resources.Register("Prefabs/Stumps_Batsman", () =>
			{
				GameObject s = Template("Stumps_Batsman", BattingStumps);
				Box(s, StumpsBoxCenter, StumpsBoxSize, true);
				s.AddComponent<MeshRenderer>();
				Stumps stumps = s.AddComponent<Stumps>();
				stumps.animationClips = Clips(s, Names("Stumps_", typeof(STUMPS_ANIMATION)), StumpsClips);
				s.animation.playAutomatically = false;
				return s;
			});
			foreach (string toss in new[] { "Toss/Toss - Umpire", "Toss/Toss - Player_Captain", "Toss/Toss -Opponent_Captain" })
				Resources.Register(toss, () =>
				{
					GameObject t = Template(toss.Substring(5), Vector3.zero);
					t.AddComponent<MeshRenderer>();
					Clips(t, new[] { "Toss" }, new[] { TossClip });
					return t;
				});
			Resources.Register("Prefabs/SwipeParticle", () =>
			{
				GameObject p = Template("SwipeParticle", Vector3.zero);
				p.AddComponent<TrailRenderer>().time = TrailTime;
				return p;
			});
		}

		// The stadium prefab: tagged Stadium, with the twenty fielding set-ups (1-10 for a left-hander, 11-20 for a
		// right-hander), each holding one position per free fielder.
		static GameObject Stadium(string ground)
		{
			GameObject stadium = Template(ground, Vector3.zero);
			stadium.tag = "Stadium";
			for (int type = 0; type < 2 * FieldScales.Length; type++)
			{
				bool leftHander = type < FieldScales.Length;
				float scale = FieldScales[type % FieldScales.Length];
				GameObject setUp = Obj("Fielding - Type" + (type + 1), Vector3.zero, stadium.transform);
				for (int i = 0; i < FieldOffsets.Length; i++)
				{
					Vector2 o = FieldOffsets[i] * scale;
					Obj("Position_" + (i + 1), BattingStumps + new Vector3(leftHander ? -o.x : o.x, 0, o.y), setUp.transform);
				}
			}
			return stadium;
		}

		static GameObject Template(string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			go.transform.position = position;
			return go;
		}

		static GameObject Obj(string name, Vector3 position, Transform parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.position = position;
			return go;
		}

		// A player's body: shown, animated, facing yaw degrees.
		static GameObject Person(string name, Vector3 position, float yaw)
		{
			GameObject go = Obj(name, position, null);
			go.transform.eulerAngles = new Vector3(0, yaw, 0);
			go.AddComponent<MeshRenderer>();
			go.AddComponent<Animation>();
			return go;
		}

		static GameObject Shown(string name, Transform parent)
		{
			GameObject go = Obj(name, parent.position, parent);
			go.AddComponent<MeshRenderer>().enabled = false;
			return go;
		}

		static Transform Place(string name, Vector3 position, Vector3 lookAt)
		{
			Transform t = Obj(name, position, null).transform;
			t.LookAt(lookAt);
			return t;
		}

		static Camera OffCamera(string name)
		{
			Camera c = Obj(name, Vector3.zero, null).AddComponent<Camera>();
			c.enabled = false;
			return c;
		}

		static void Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.center = center; b.size = size; b.isTrigger = trigger;
		}

		// The clip names of an enum, indexed by value (a value without a name gets none).
		static string[] Names(string prefix, Type states, int count = 0)
		{
			string[] names = new string[Math.Max(count, Enum.GetValues(states).Length)];
			foreach (object v in Enum.GetValues(states)) names[(int)v] = prefix + Enum.GetName(states, v);
			return names;
		}

		// Adds one clip per name (in that order) to the object's Animation; the first is its default clip. A negative
		// length makes a looping clip.
		static AnimationClip[] Clips(GameObject go, string[] names, float[] lengths)
		{
			Animation animation = go.animation ?? go.AddComponent<Animation>();
			AnimationClip[] clips = new AnimationClip[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				if (names[i] == null) continue;
				// Unity's AnimationClip.length is read-only and comes from the clip's curves, so a
				// new empty clip there has length 0; the stub's clips have no curves and take the
				// length set here, with a negative input only choosing the looping wrap mode.
				clips[i] = new AnimationClip { name = names[i], length = Mathf.Abs(lengths[i]) };
				if (lengths[i] < 0) clips[i].wrapMode = WrapMode.Loop;
				animation.AddClip(clips[i], names[i]);
			}
			animation.clip = Array.Find(clips, c => c != null);
			return clips;
		}
	}
}
