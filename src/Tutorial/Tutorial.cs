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
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Tutorial)) as Tutorial;
			}
			return _instance;
		}
	}

	public void TutorialGUI(){
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_TUTORIAL);
	}
}
