using UnityEngine;

public class Main_Object : MonoBehaviour
{
		private GameObject Car_1;
		private GameObject Car_2;
		private GameObject Car_3;
		private GameObject MainCamera;
		private GameObject longCamera ;
		void Start ()
		{
				//Find the car in the scene
				Car_1 = GameObject.Find ("Car_1");
				Car_2 = GameObject.Find ("Car_2");
				Car_3 = GameObject.Find ("Car_3");

				//Find the camera if the sceen (One of them )
				MainCamera = GameObject.Find ("Main_Camera");
				longCamera = GameObject.Find ("longCamera");

				//Enable and disable the car in the scene and attach the camera to them
				if (GameManager.Instance.selectedCar == 1) {
						Car_2.SetActive (false);
						Car_3.SetActive (false);
						MainCamera.GetComponent<CarCamera> ().target = Car_1.transform;
						longCamera.GetComponent<SmoothFollow>().target = Car_1.transform ;
				} else if (GameManager.Instance.selectedCar == 2) {
						Car_1.SetActive (false);
						Car_3.SetActive (false);
						MainCamera.GetComponent<CarCamera> ().target = Car_2.transform;
						longCamera.GetComponent<SmoothFollow>().target = Car_2.transform ;
				} else if (GameManager.Instance.selectedCar == 3) {
						Car_1.SetActive (false);
						Car_2.SetActive (false);
						MainCamera.GetComponent<CarCamera> ().target = Car_3.transform;
						longCamera.GetComponent<SmoothFollow>().target = Car_3.transform ;
				}
		}
}
