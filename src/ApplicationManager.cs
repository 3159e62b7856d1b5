/*
 * Handles application lifecycle callbacks. Each one is logged. A memory warning frees cached
 * images. Going to the background in the middle of a match opens the pause menu, except during the
 * toss screens. The class also keeps a vendor id in a static field, with hyphens and outer
 * whitespace removed.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour{
	/// <summary>
	/// Stays "NULL" until setVendorId runs, and is shared by every instance.
	/// </summary>
	public static string VendorId="NULL";
	public void applicationDidBecomeActive()
	{
		Debug.Log("UNITY :: applicationDidBecomeActive");
	}
	
	public void applicationWillResignActive()
	{
		Debug.Log("UNITY :: applicationWillResignActive ");
	}
	
	public void applicationDidReceiveMemoryWarning()
	{
		Debug.Log("UNITY :: applicationDidReceiveMemoryWarning ");
		Images.ReleaseAllImages();
	}
	
	public void applicationWillTerminate()
	{
		Debug.Log("UNITY :: applicationWillTerminate ");	
	}
	
	public void applicationWillEnterForeground()
	{
		Debug.Log("UNITY :: applicationWillEnterForeground ");	
	}

	public void applicationDidEnterBackground()
	{
		Debug.Log("UNITY :: applicationDidEnterBackground ");
		if(GameManager.SharedInstance != null)
        {
			if(GameStates.currentState == GAME_STATE.INGAME)
			{
				if (InGamecontroller.SharedInstance != null) {
					// The toss screens are left out, so going to the background during the toss
					// does not open the pause menu.
					if ((InGamecontroller.SharedInstance != null) && (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN) && (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT)) {
						GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);
					}
				}
			}		
		}
	}

	public void setVendorId(string vendorId="NULL")
	{
		ApplicationManager.VendorId = vendorId;
		// Example: " 12ab-34cd " becomes "12ab34cd", because Trim removes the outer spaces and
		// Replace strips every hyphen.
		ApplicationManager.VendorId = ApplicationManager.VendorId.Trim().Replace("-",string.Empty);
	}
}
