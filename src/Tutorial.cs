/*
 * Draws the tutorial overlay as one full-screen image, reachable through a lazily found scene
 * instance.
 */
using UnityEngine;

/*
 * Class  : Tutorial
 * Usage  : The in-game tutorial overlay. Nothing turns it on.
 */
public class Tutorial : MonoBehaviour {

	public bool showTutorial	= false;

	private static Tutorial _instance = null;
	public static Tutorial SharedInstance {
		get {
			// Searches the scene only while uncached; with no Tutorial present it returns null and
			// searches again on the next access.
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Tutorial)) as Tutorial;
			}
			return _instance;
		}
	}

	public void TutorialGUI(){
		gui.DrawTexture(0, 0, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_TUTORIAL);
	}
}

public enum TUTORIAL
{
	NONE , 
	TAP_TO_CONTINUE,
	BALL_CURSOR  ,
	BOWLING_SPEED,
	BOWLING_DIRECTION, 
	BOWLING_SIDE_CHANGE, 
	FIELD_POSITION_LEFT, 
	FIELD_POSITION_RIGHT,
	BATTING_LEFT_ARROW, 
	BATTING_RIGHT_ARROW, 
	BATTING_LOFT,
	BATTING_SWIPE_CONTROL
}
