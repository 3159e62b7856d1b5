/*
 * Tracks which store items the player owns, keeping each item's flag in PlayerPrefs under the key
 * that GameManager.SharedInstance.StoreProducts gives for its index. Start rebuilds two in-memory
 * lists of owned items from those flags. UnLock charges the price from StoreCoinsDetails against
 * the saved "TotalCoinsEarned" balance, sets a result popup flag on GameManager, and saves the new
 * flag and balance.
 */
using UnityEngine;
using System.Collections;

public class Store : MonoBehaviour
{
	private static Store _instance = null;
	public static Store SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Store)) as Store;				
			}
			return _instance;
		}
	}
	public ArrayList StoreBattingUnLockList = new ArrayList ();
	public ArrayList StoreBowlingUnLockList = new ArrayList ();

	void Start ()
	{
		for (int i =0; i < GameManager.SharedInstance.StoreProducts.Length; i++) {
			// Index 3 (JUMP_TO_SEMIFINAL) matches neither branch, so it is added to neither list.
			if (isUnLock (((STORE)i))) {
				if (i < 3) {
					StoreBattingUnLockList.Add (((STORE)i));
				} else if (i > 3) {
					StoreBowlingUnLockList.Add (((STORE)i));
				}
			}
		}
	}
	public void UnLock (STORE storeId)
	{

		Debug.Log ("Flurry Event ==>" + ((FLURRY_EVENTS)(2 + (int)storeId)));

		// An item already owned falls through with no charge and no popup flag.
		if (!isUnLock (storeId)) {
		// Example: a balance of 100 and a price of 150 stop here, so only the insufficient-coins
		// flag is set and nothing is saved.
		if (PlayerPrefs.GetInt ("TotalCoinsEarned") < GameManager.SharedInstance.StoreCoinsDetails [(int)storeId]) {
			GameManager.SharedInstance.store_popup_insufficient_coins = true;
			return;
		}

		GameManager.SharedInstance.store_popup_success = true;

			Debug.Log ("Store Unlock == >" + GameManager.SharedInstance.StoreProducts [(int)storeId]);
			PlayerPrefs.SetInt (GameManager.SharedInstance.StoreProducts [(int)storeId], 1);
			// The balance is read again and reduced, e.g. 500 - 150 saves 350, and the GameManager
			// copy is then refreshed from the saved value.
			PlayerPrefs.SetInt ("TotalCoinsEarned", PlayerPrefs.GetInt ("TotalCoinsEarned") - GameManager.SharedInstance.StoreCoinsDetails [(int)storeId]);
			GameManager.SharedInstance.TotalCoinsEarned = PlayerPrefs.GetInt ("TotalCoinsEarned");
			
			if (storeId != STORE.JUMP_TO_SEMIFINAL) {	
				if (((int)storeId) < 3) {
					StoreBattingUnLockList.Add (storeId);
				} else {
					StoreBowlingUnLockList.Add (storeId);
				}
			}

	
		}
	}
	public bool isUnLock (STORE storeId)
	{
		// A key that was never set reads as 0, so an item never bought counts as locked.
		return PlayerPrefs.GetInt (GameManager.SharedInstance.StoreProducts [(int)storeId]) == 1 ? true : false;
	}

	public void Lock (STORE storeId)
	{
		PlayerPrefs.SetInt (GameManager.SharedInstance.StoreProducts [(int)storeId], 0);
	}
}

public enum STORE
{
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	BAT_MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	FIRE_BALL,
	SPEED_BALL,
	BALL_MAD_UMPIRE
}
