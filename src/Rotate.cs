using UnityEngine;

/// <summary>
/// This script rotate the vehicle.
/// </summary>
/// 
public class Rotate : MonoBehaviour {

	float rotSpeed   ;

	[AddComponentMenu("Scripts/Quests/SpinningSymbol")]
	void  Start (){
	}


	void  Update (){
		Debug.Log ("Rotate update called !");
		transform.Rotate(0,1.5f,  0);
	}
}
