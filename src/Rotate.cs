using UnityEngine;

/// <summary>
/// This script rotate the vehicle.
/// </summary>
/// 
[AddComponentMenu("Scripts/Quests/SpinningSymbol")]
public class Rotate : MonoBehaviour {

	float rotSpeed   ;

	void  Start (){
	}


	void  Update (){
		Debug.Log ("Rotate update called !");
		// Turns a fixed 1.5 degrees per frame, so spin speed follows the frame rate.
		transform.Rotate(0,1.5f,  0);
	}
}
