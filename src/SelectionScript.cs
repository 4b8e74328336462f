/*
 * Runs a three-car selection screen in which a counter from 1 to 3 decides which car model and
 * spec panel are shown. The back and forward buttons step that counter and read saved unlock flags
 * to decide whether the current car is locked, and Update turns the lock flag into the visibility
 * of the lock sprite, play button and store button on every frame. On enable the script starts
 * in-app billing, subscribes its handlers and queries owned products. Owned or newly bought
 * products save unlock flags through PlayerPrefsX, and Play hands the counter to GameManager as
 * the selected car.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionScript : MonoBehaviour {
	private GameObject car_1 ;
	private GameObject car_2 ;
	private GameObject car_3 ;
	private GameObject bar_1;
	private GameObject bar_2;
	private GameObject bar_3;
	private GameObject BKBtn;
	private GameObject FRBtn;
	private GameObject lockSprite;
	private GameObject progressDialog;
	/// <summary>
	/// Starts at 1 to match car 1, the only car Start leaves visible. The navigation methods keep
	/// it within 1 to 3, and BuyBtnUp also uses it to choose which product to buy.
	/// </summary>
	private	int counter = 1;
	/// <summary>
	/// Set by the navigation and unlock methods and read only by Update, which rebuilds button
	/// visibility from it on every frame.
	/// </summary>
	private bool islocked;
	private bool isLoading;
	private GameObject playBtn;
	private GameObject buyBtn;
	// Use this for initialization
	void Start () {
		// Resets the selection to car 1 so it agrees with the initial counter.
		GameManager.Instance.selectedCar = 1;
		// GameObject.Find only returns active objects, so every lookup has to happen before the
		// SetActive(false) calls below, or later Start calls would return null.
		car_1 = GameObject.Find("Car_1");
		car_2 = GameObject.Find ("Car_2");
		car_3 = GameObject.Find ("Car_3");
		bar_1 = GameObject.Find("Car1Specs");
		bar_2 = GameObject.Find ("Car2Specs");
		bar_3 = GameObject.Find ("Car3Specs");
		progressDialog = GameObject.Find ("ProgressDialog");
		BKBtn = GameObject.Find ("BKCar");
		FRBtn = GameObject.Find ("FrCar");
		lockSprite = GameObject.Find ("Locked");
		playBtn = GameObject.Find ("Play");
		buyBtn = GameObject.Find ("StoreBtn");
		car_2.SetActive(false);
		car_3.SetActive (false);
		lockSprite.SetActive (false);
		buyBtn.SetActive(false);
		bar_2.SetActive (false);
		bar_3.SetActive (false);
		progressDialog.SetActive(false);

	   // Ads run only when the remove-ads flag is not saved as true. An even visit counter takes
	   // the first branch and an odd one takes the second, so successive visits to this scene
	   // alternate between them.
	   if (PlayerPrefsX.GetBool("unlock_remove_ads") != true) {
			    if (GameManager.Instance.SelSceneAdsCounter % 2 == 0)
			    {
				    AdsHandler.Instance.InitializeAdmobInterstitial();
				    AdsHandler.Instance.ShowLeadboltAlert();
			    }
			    else
			    {
				    AdsHandler.Instance.ShowAdmobInterstitial();
			    }
			    GameManager.Instance.SelSceneAdsCounter++;	   
	   }
	}
	 
	public void CarButtonUp(){
		Debug.Log ("Car is clicked !");
	}
	
	public void BKBtnUp () {
		// The guard keeps counter at least 1, so a press at car 1 does nothing. Each branch shows
		// exactly one car and its spec panel. Car 1 is never locked, while cars 2 and 3 are locked
		// unless their saved flag is true.
		if (counter > 1) {
			counter--;
			if(counter == 1) {
				car_1.SetActive(true);
				car_2.SetActive(false);
				car_3.SetActive(false);
				bar_1.SetActive(true);
				bar_2.SetActive(false);
				bar_3.SetActive(false);
				islocked = false;
			}
			else if(counter == 2) {
				car_1.SetActive(false);
				car_2.SetActive(true);
				car_3.SetActive(false);
				bar_1.SetActive(false);
				bar_2.SetActive(true);
				bar_3.SetActive(false);
				
				if(PlayerPrefsX.GetBool("unlock_ducatti") == false) {
					islocked = true;
				}
				else {
					islocked = false;
				}
			}
			else if(counter == 3) {
				car_1.SetActive(false);
				car_2.SetActive(false);
				car_3.SetActive(true);
				bar_1.SetActive(false);
				bar_2.SetActive(false);
				bar_3.SetActive(true);
				
				if(PlayerPrefsX.GetBool("unlock_sportscar") == false) {
					islocked = true;
				}
				else {
					islocked = false;
				}
			}
		}
	}
	
	public void FRBtnUp () {
		Debug.Log ("Counter "+counter);
		// Mirrors BKBtnUp with an upper bound of 3. Because counter is at least 2 after the
		// increment, the counter == 1 branch below is never reached here.
		if (counter < 3 ) {
			counter++;
			if(counter == 1) {
				car_1.SetActive(true);
				car_2.SetActive(false);
				car_3.SetActive(false);
				bar_1.SetActive(true);
				bar_2.SetActive(false);
				bar_3.SetActive(false);
				islocked = false;
			}
			else if(counter == 2) {
				car_1.SetActive(false);
				car_2.SetActive(true);
				car_3.SetActive(false);
				bar_1.SetActive(false);
				bar_2.SetActive(true);
				bar_3.SetActive(false);
				
				if(PlayerPrefsX.GetBool("unlock_ducatti") == true) {
					islocked = false;
				}
				else {
					islocked = true;
				}
			}
			else if(counter == 3) {
				car_1.SetActive(false);
				car_2.SetActive(false);
				car_3.SetActive(true);
				bar_1.SetActive(false);
				bar_2.SetActive(false);
				bar_3.SetActive(true);
				
				if(PlayerPrefsX.GetBool("unlock_sportscar") == true) {
					islocked = false;
				}
				else {
					islocked = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android, Escape is checked on every frame while it is held.
			if (Input.GetKey(KeyCode.Escape)) {
				Application.LoadLevel(0); // Default scene
			}
		}
		
		// Visibility is reapplied on every frame instead of when islocked changes, so an unlock
		// made in a purchase callback shows up on the next frame.
		if (islocked)
		{
			lockSprite.SetActive(true);
			playBtn.SetActive (false);
			buyBtn.SetActive(true);
		}
		else {
			lockSprite.SetActive(false);
			playBtn.SetActive(true);
			buyBtn.SetActive(false);
		}
	}
	
	public void PlayButtonUp(){
		// Passes the 1-based index, for example 3 when the third car is showing.
		GameManager.Instance.selectedCar = counter;
		progressDialog.SetActive(true);
		isLoading = true;
		Application.LoadLevel (2);
	}
	
	public void BackBtnUp()
	{
		Application.LoadLevel (0);
	}
	
	public void BuyBtnUp() {
		// Car 1 has no product, so nothing is bought on counter 1. The store button is hidden then
		// anyway, because car 1 is never locked.
		if(counter == 2) {
			GoogleIAB.purchaseProduct("unlock_ducatti");
		}
		else if(counter == 3) {
			GoogleIAB.purchaseProduct("unlock_sportscar");
		}
	}
	
	void OnEnable() {
	Debug.Log("OnEnable called..!");
	// Billing is initialized and the handlers are attached before queryInventory, so the query's
	// result events reach this object.
	GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
	// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		GoogleIAB.queryInventory(new string[] { "unlock_ducatti", "unlock_sportscar" });
	}


	/// <summary>
	/// Removes exactly the handlers OnEnable added, so the static manager events stop calling this
	/// object once it is disabled.
	/// </summary>
	void OnDisable() {
		Debug.Log("OnDisable called..!");
	// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent() {
		Debug.Log( "**** billingSupportedEvent******" );
	}
	void billingNotSupportedEvent( string error ) {
		Debug.Log( "**** billingNotSupportedEvent**** " + error );
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		Debug.Log( string.Format( "**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		for(int i=0; i < skus.Count;i++) {
			Debug.Log ("Sku name-->"+skus[i].productId);
		}
		// Each owned product re-saves its unlock flag, which restores unlocks from the store's
		// records even if the local prefs were lost.
		for(int i=0; i < purchases.Count;i++) {
			Debug.Log ("Purchase name-->"+purchases[i].productId);
			if(purchases[i].productId.Equals("unlock_ducatti")) {
				unlockCar_1();
			}
			else if(purchases[i].productId.Equals("unlock_sportscar")) {
				unlockCar_2();
			}
		}
	}
	void queryInventoryFailedEvent( string error ) {
		Debug.Log( "**** queryInventoryFailedEvent: " + error );
	}
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
		Debug.Log( "**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );

	}
	void purchaseSucceededEvent( GooglePurchase purchase ) {

		// Uses the same product-to-car mapping as the inventory loop, and any other product id is
		// ignored.
		if(purchase.productId.Equals("unlock_ducatti")) {
			unlockCar_1();
		}
		else if(purchase.productId.Equals("unlock_sportscar")) {
			unlockCar_2();
		}
	}
	void purchaseFailedEvent( string error ) {
		Debug.Log( "**** purchaseFailedEvent: " + error );
	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log( "**** consumePurchaseSucceededEvent: " + purchase);
	}
	void consumePurchaseFailedEvent( string error ) {
		Debug.Log( "**** consumePurchaseFailedEvent: " + error );
	}

	/// <summary>
	/// Saves the flag for the second car and clears islocked, and Update then shows the play
	/// button.
	/// </summary>
	public void unlockCar_1() {
		PlayerPrefsX.SetBool("unlock_ducatti", true);
		islocked = false;
	}
	
	public void unlockCar_2() {
		PlayerPrefsX.SetBool("unlock_sportscar", true);
		islocked = false;
	}
	
}
