/*
 * Holds app-wide state, such as the chosen car, score and advert counters, in one plain object. It
 * is created on first read of Instance and then shared by every scene. The race scene reads
 * selectedCar to decide which car stays active.
 */
using UnityEngine;

public class GameManager {

	/*
	 *
	 * Singleton , A state object holding the car selected by user and score
	 * 
	 * 
	 * 
	 * ***/

	// Singleton
	private static GameManager instance;
	/// <summary>
	/// Default 2 picks the second car when nothing sets it. The race scene's setup only handles 1,
	/// 2 and 3, so any other value leaves all cars active and the cameras unassigned.
	/// </summary>
	public int selectedCar = 2;

	//Android ADs stuff
	public AndroidJavaClass adTest;
	public Camera camera;
	public AndroidJavaObject _adTestObj ;
	public AndroidJavaObject obj = null;
	public int mainMenuAdsCounter = 0;
	public int finalSceneAdsCounter = 0;
	public int SelSceneAdsCounter = 0;
	public bool IsFirstTime;
	public bool IsFirstTimeADMob;
	public int chartboostCounter = 0;
	public bool isChartBoostEnable;
	public int score =0;

	private GameObject gameSound;
	public int addCounter;
	public AndroidJavaObject admobADObj;

	private GameManager() {
	}

	public static GameManager Instance {
		get {
			// Lazy creation: the first read builds the object, and every later read returns that
			// same object for as long as the static field holds it.
			if (instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}


}
