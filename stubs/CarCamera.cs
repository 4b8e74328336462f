// Stand-in for the engine's car camera: it follows its target; nothing renders here.
using UnityEngine;

public class CarCamera : MonoBehaviour {
	public Transform target;
}
