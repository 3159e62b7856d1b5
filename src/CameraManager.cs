using UnityEngine;

/*
 * Class  : CameraManager
 * Usage  : Places or aims the main camera for each CAMERA_TYPES. The places are transforms of the
 * 			level; SHOW_PITCH plays the main camera's pan clip from behind the bowler to the striker.
 */
public class CameraManager : MonoBehaviour {

	public CAMERA_TYPES currentCameraType;
	public Camera ShotAccuracyCamera;
	public Camera BatsManRunningCamera;

	public Transform GroundView;			// The whole ground from high up
	public Transform TossView;
	public Transform PitchPanStart;			// Behind the bowler, where the pitch pan starts
	public Transform PitchView;				// Behind the striker, where the pitch pan ends
	public Transform PitchLookAt;
	public Transform UmpireView;
	public Transform StumpingView;
	public Transform CheerGirlsView;
	public Transform CheerGirlsLookAt;
	public Transform[] StadiumCameras;		// Stands around the ground
	public string pitchPanClip				= "PitchPan";
	public float followDistance				= 60f;
	public float followSpeed				= 3f;

	private Transform target;				// Looked at every frame while set
	private bool followTarget;				// Moved toward the target too

	private static CameraManager _instance = null;
	public static CameraManager SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(CameraManager)) as CameraManager;
			}
			return _instance;
		}
	}

	public void setCurrentCameraTypeTo(CAMERA_TYPES type){

		currentCameraType	=	type;
		target				=	null;
		followTarget		=	false;

		switch(currentCameraType)
		{
		case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
			placeCamera(GroundView, PitchLookAt);
			break;
		case CAMERA_TYPES.TOSS_CAMERA:
			placeCamera(TossView, null);
			break;
		case CAMERA_TYPES.SHOW_PITCH:
			placeCamera(PitchPanStart, PitchLookAt);
			Camera.main.animation.Play(pitchPanClip);
			break;
		case CAMERA_TYPES.BOWLER_RETURN_BACK:
			placeCamera(PitchView, PitchLookAt);
			break;
		case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:
		case CAMERA_TYPES.JUST_LOOK_AT_BALL:
			target			=	BallScript.SharedInstance.transform;
			break;
		case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:
			target			=	BallScript.SharedInstance.transform;
			followTarget	=	true;
			break;
		case CAMERA_TYPES.FOLLOW_BOWLER:
			target			=	BowlerScript.SharedInstance.transform;
			break;
		case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA:
			placeCamera(nearestStadiumCamera(BallScript.SharedInstance.transform.position), null);
			target			=	BallScript.SharedInstance.transform;
			break;
		case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
			placeCamera(UmpireView, Umpire.SharedInstance.transform);
			break;
		case CAMERA_TYPES.STEADY:					// Stays where it is
			break;
		case CAMERA_TYPES.WK_STUMPING_CAMERA:
			placeCamera(StumpingView, WicketKeeper.SharedInstance.transform);
			break;
		case CAMERA_TYPES.DISSAPOINTMENT_Camera:
		case CAMERA_TYPES.EXIT_GROUND_CAMERA:
		case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
			placeCamera(PitchView, null);
			target			=	BatsmanScript.SharedInstance.transform;
			break;
		case CAMERA_TYPES.SHOW_CHEERS_GIRLS:
			placeCamera(CheerGirlsView, CheerGirlsLookAt);
			break;
		}
	}

	void Update(){
		Transform cam	=	Camera.main.transform;
		// The pan clip carries the camera from behind the bowler to behind the striker.
		if(currentCameraType == CAMERA_TYPES.SHOW_PITCH){
			cam.position	=	Vector3.Lerp(PitchPanStart.position, PitchView.position, cam.animation.isPlaying ? cam.animation[pitchPanClip].normalizedTime : 1f);
			cam.LookAt(PitchLookAt);
		}
		if(target != null){
			if(followTarget && Vector3.Distance(cam.position, target.position) > followDistance){
				cam.position	=	Vector3.Lerp(cam.position, target.position, Time.deltaTime * followSpeed);
			}
			cam.LookAt(target);
		}
		// The running view is on while the batsmen run.
		BatsManRunningCamera.enabled	=	BatsmanScript.SharedInstance != null && (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.RUN || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.CANCEL_RUN);
	}

	private void placeCamera(Transform place, Transform lookAt){
		Transform cam	=	Camera.main.transform;
		cam.position	=	place.position;
		cam.rotation	=	place.rotation;
		if(lookAt != null){
			cam.LookAt(lookAt);
		}
	}

	private Transform nearestStadiumCamera(Vector3 point){
		Transform nearest	=	StadiumCameras[0];
		for(int i = 1; i < StadiumCameras.Length; i++){
			if(Vector3.Distance(StadiumCameras[i].position, point) < Vector3.Distance(nearest.position, point)){
				nearest		=	StadiumCameras[i];
			}
		}
		return nearest;
	}
}
