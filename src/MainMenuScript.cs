/*
 * Drives the main menu. Start finds the help, exit and rating panels and hides them, then counts
 * visits to decide when to show the rating prompt. It shows ads unless ad removal was bought.
 * isMainMenuEnable blocks the Race and Help buttons while a dialog is open, and each dialog's
 * close handler turns it back on. While the menu is enabled, it subscribes to billing events and
 * queries the remove-ads product; an owned or newly bought one stores the flag and hides the
 * banner.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MainMenuScript : MonoBehaviour {

	/*
	 * This script attachs with the MainMenu scene . It makes reference of only three Gameobject that is on the scene.
	 * 
	 * **/



	private GameObject helpScreen;
    private GameObject ExitDialog;
	/// <summary>
	/// False while the exit or rating dialog is showing. RaceBtnUp and HelpBtnUp do nothing in that
	/// state.
	/// </summary>
	private bool isMainMenuEnable;
	private GameObject RateUs;

	// Use this for initialization
	void Start () {


		//findin gameobject
		helpScreen = GameObject.Find("HelpScreen");
        ExitDialog = GameObject.Find("ExitDialog");
		RateUs = GameObject.Find("RateUs");
		// GameObject.Find returns only active objects, so each panel must be looked up before it
		// is deactivated.
		RateUs.SetActive (false);


		isMainMenuEnable = true;
		//Making them disabled
		helpScreen.SetActive (false);
        ExitDialog.SetActive(false);

		// The counter rises on every menu start. For example, a stored 6 becomes 7, and 7 % 7 == 0
		// shows the prompt, so it appears on the 7th, 14th and later multiples of seven.
		int r = PlayerPrefs.GetInt ("ratingdialog", 0);
		PlayerPrefs.SetInt ("ratingdialog", r + 1);
		
		if (PlayerPrefs.GetInt("ratingdialog", 0 )%7==0) {
			RateUs.SetActive (true);
			isMainMenuEnable = false;
		}

		// GetBool reads a missing key as false, so ads show until the unlock is stored.
		if(!PlayerPrefsX.GetBool ("unlock_remove_ads")){
			AdsHandler.Instance.ShowHeyzApp ();
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(Application.platform == RuntimePlatform.Android){

			// GetKey stays true on every frame the back key is held, so the dialog is reactivated
			// each of those frames. The check runs only on Android builds.
			if(Input.GetKey(KeyCode.Escape)){

				//Exit dailog
                ExitDialog.SetActive(true);
				isMainMenuEnable = false;
			}
		}
	
	}
    public void YesButtonUp()
    {
        Application.Quit();
    }

    public void NoButtonUp()
    {
        ExitDialog.SetActive(false);
        isMainMenuEnable = true;
    }

	//Mouse up func
	public void RaceBtnUp(){

		if (isMainMenuEnable)
		{
			// Loads the scene at build index 1.
			Application.LoadLevel (1);
		}

	}

	//Mouse up func
	public void HelpBtnUp(){

        if (isMainMenuEnable)
        {
            helpScreen.SetActive(true);
        }
	}
	//Mouse up func
	public	void  HideHelpScreen(){

        // Leaves isMainMenuEnable alone, because opening help never cleared it.
        helpScreen.SetActive(false);
	}


	public void SendEmail(){

		// Dismisses the rating prompt and re-enables the menu before handing off to the mail
		// client.
		isMainMenuEnable = true;
		RateUs.SetActive (false);
		string email = "feedback@racing-studio.example";
		string subject =  MyEscapeURL ("Feeback");
		string body = MyEscapeURL ("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RateUsBtn(){
		isMainMenuEnable = true;
		RateUs.SetActive (false);
		// The stored value uses DateTime.ToString's format for the current culture.
		PlayerPrefs.SetString ("RatingDate" , System.DateTime.Now.ToString ());
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.telretro.deserttrackracing");
	}
	void  OnEnable (){

			Debug.Log("OnEnable called..!");
			// Init comes first, then the handlers are subscribed, and only then is the inventory
			// queried. The results arrive later through queryInventorySucceededEvent.
			GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
			
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			GoogleIAB.queryInventory(new string[] { "unlock_remove_ads" });
		}
		
		/// <summary>
		/// Removes each handler added in OnEnable, so the static events stop calling this menu once
		/// it is disabled or destroyed.
		/// </summary>
		void  OnDisable (){
			Debug.Log("OnDisable called..!");
			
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

		void  billingSupportedEvent (){
			Debug.Log( "**** billingSupportedEvent******");
		}

		void  billingNotSupportedEvent (string error ){
			Debug.Log("**** billingNotSupportedEvent**** " + error);
		}

		/// <summary>
		/// Any owned remove-ads purchase sets the unlock again from the store's record, even when
		/// the local flag is false.
		/// </summary>
		void  queryInventorySucceededEvent (List<GooglePurchase> purchases ,List<GoogleSkuInfo> skus  ){
			Debug.Log(string.Format("**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
			for (int i = 0; i < skus.Count; i++) {
				Debug.Log("Sku name-->" + skus[i].productId);
			}
			for (int i = 0; i < purchases.Count; i++) {
				if(purchases[i].productId.Equals("unlock_remove_ads")){
					unlock_removeAds();
				}
			}
			
		}

		void  queryInventoryFailedEvent (string error){
			Debug.Log("**** queryInventoryFailedEvent: " + error);
		}

		void  purchaseCompleteAwaitingVerificationEvent (string purchaseData ,string signature ){
			Debug.Log("**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
		}

		void  purchaseSucceededEvent (GooglePurchase purchase ){
			if(purchase.productId.Equals("unlock_remove_ads")){
				unlock_removeAds();
			}
		}

		void  purchaseFailedEvent (string error ){
			Debug.Log("**** purchaseFailedEvent: " + error);
		}

		void  consumePurchaseSucceededEvent (GooglePurchase purchase ){
			Debug.Log("**** consumePurchaseSucceededEvent: " + purchase);
		}

		void  consumePurchaseFailedEvent (string error ){
			Debug.Log("**** consumePurchaseFailedEvent: " + error);
		}

		//=========================Unlock stuff========================
		public void unlock_removeAds(){
			PlayerPrefsX.SetBool ("unlock_remove_ads" , true );
			AdsHandler.Instance.hideAdMob();
		}

		public void RemoveAdsUp(){
			// The outcome is not returned here. It arrives later through purchaseSucceededEvent or
			// purchaseFailedEvent.
			GoogleIAB.purchaseProduct ("unlock_remove_ads");
		}


}
