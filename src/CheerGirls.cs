using UnityEngine;

/*
 * Class  : CheerGirls
 * Usage  : The cheer girls beside the sponsor logo dance after a boundary or a wicket.
 */
public class CheerGirls : MonoBehaviour {

	public Animation[] Girls;
	public string danceClip			= "Dance";
	public bool isDancing			= false;

	private static CheerGirls _instance = null;
	public static CheerGirls SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(CheerGirls)) as CheerGirls;
			}
			return _instance;
		}
	}

	public void StartCheerGirls(){
		( GameObject.Find("CheerGirlsBeltarixLogo").GetComponent<MeshRenderer>()).enabled = true;
		for(int i = 0; i < Girls.Length; i++){
			Girls[i].gameObject.SetActive(true);
			Girls[i].Play(danceClip);
		}
		isDancing	=	true;
	}

	void Update(){
		// The controller hides the logo when play goes on (BOWLER_RETURN_BACK); the girls go with it.
		if(isDancing && !( GameObject.Find("CheerGirlsBeltarixLogo").GetComponent<MeshRenderer>()).enabled){
			for(int i = 0; i < Girls.Length; i++){
				Girls[i].Stop();
				Girls[i].gameObject.SetActive(false);
			}
			isDancing	=	false;
		}
	}
}
