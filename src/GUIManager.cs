/*
 * Draws the GUI and handles the Escape key. OnGUI scales the GUI and calls the active game-state
 * draw delegate. It then overlays the quit popup when it is open and draws the loading screen on
 * top. Update turns Escape into state changes: on the main menu it opens the popup, in game it
 * pauses, and from the pause, pause-to-menu and score screens it steps back. The popup flag and
 * press counter are shared by Update, OnGUI and PopUp_Exit.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{

	public float BallXPos = 255;
	/// <summary>
	/// While this is true, OnGUI blocks the state's own controls and draws the exit popup over
	/// them.
	/// </summary>
	bool store_popup_exit=false;
	int backkeypresscount=0;
	void Start ()
	{
		gui.SetQualityLevel();
	}

	
	void PopUp_Exit()
	{
		gui.DrawTexture(192f,120f,568,386,IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label(350,225,250,150,"Do you want to Exit From the Game ? ",23, Color.white, TextAnchor.UpperCenter);
        if(gui.Button(525,350,121,67,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE))
		{
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			Application.Quit();
		}
		
		// Choosing No closes the popup, clears the press count and restores normal time scale.
		if(gui.Button(300,350,121,67,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE))
		{
			store_popup_exit = false;
			backkeypresscount=0;
			Time.timeScale = 1.0f;
		}
		
	}
	
	void Update()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Once backkeypressflag is set, Escape does nothing until gui.setGUIScale clears it.
			if(gui.backkeypressflag==false)
			{

				if(GameStates.currentState == GAME_STATE.MAIN_MENU )
				{
					backkeypresscount++;
					store_popup_exit = true;
				}
				else
				if(GameStates.currentState == GAME_STATE.INGAME )
				{
					
					GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
				}
				else
				if(GameStates.currentState == GAME_STATE.PAUSE_MENU )
				{
					
					Time.timeScale = 1f;
					GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				}
				else
				if(GameStates.currentState == GAME_STATE.PAUSE_TO_MAIN_MENU )
				{
					
					GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
				}
				else
				if(GameStates.currentState == GAME_STATE.SCORE_BOARD )
				{
					
					GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
				}
				
				if(InGamecontroller.SharedInstance)
				{
					
				}
				else
				{
					// With no InGamecontroller in the scene, the flag is set and further Escape
					// handling is ignored until the next GUI pass.
					gui.backkeypressflag= true;
					
					
				}
				// A second Escape on the main menu closes the popup again. Count 1 opens it; count
				// 2 resets both the flag and the count.
				if( store_popup_exit == true && backkeypresscount >=2)
				{
					
					backkeypresscount=0;
					store_popup_exit = false;
				}
			}

		}

				

	}
	void OnGUI ()
	{
		
		gui.setGUIScale();

		if(store_popup_exit == true)
		{
			// With GUI.enabled false, the state's controls are greyed out and take no input. The
			// popup, drawn later with GUI enabled again, is then the only thing that can be
			// clicked.
			GUI.enabled = false; 
		}
		if(GameStates._currentState != null)
		{
			GameStates._currentState();
		}

		if(store_popup_exit == true)
		{
			GUI.enabled = true; 
			PopUp_Exit();
		}
		
		// Drawn last, so the loading screen and logo cover everything drawn before them.
		if(GameManager.SharedInstance.isLoading)
		{
			gui.DrawTexture(0f,0f,Constants.customWidth,Constants.customHeight,IMAGE_TYPE.TEX_LOADING_SCREEN);
			gui.DrawTexture(0f,0f,78f,96f,IMAGE_TYPE.TEX_BELTARIX_LOGO);
		}
	}
}
