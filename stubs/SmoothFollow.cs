// Stand-in for the engine's smooth follow camera: it follows its target; nothing renders here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
}
