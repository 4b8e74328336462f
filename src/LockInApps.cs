/*
 * Seeds preferences once: a missing isFirstTime reads as false, so it is set, and the unlock flags
 * and the rating counter are zeroed.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	void Start () {

		if(!PlayerPrefsX.GetBool ("isFirstTime")){

			PlayerPrefsX.SetBool ("isFirstTime" , true);
			PlayerPrefsX.SetBool ("unlock_ducatti" , false);
			PlayerPrefsX.SetBool ("unlock_sportscar" , false);
			PlayerPrefsX.SetBool ("unlock_remove_ads" , false );
			PlayerPrefs.SetInt ("ratingdialog" , 0);
		}
	}
}
