/*
 * Drives the results screen: it positions the score displays when it wakes, and it sends button
 * taps to a game-state change, a sharing link, an achievement or leaderboard view, or the store
 * panel. Three flags hold shared state. isPlayBtnProcessing keeps Play from running twice.
 * isStorePanelActive decides what Escape does and whether the delayed coroutine hides the buttons.
 * isProcessingIAP blocks a new purchase until the store manager reports that the current one has
 * finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ResultsManager : MonoBehaviour
{
	public GameObject pResultsDistanceScore;
	public GameObject pResultsPointsScore;
	public SpriteText textTopYourFriends;
	public SpriteText textFriendDistance;
	public SpriteText textPlayersDistance;
	
	public UIPanelManager panelManager;
	
	public GameObject pLoadingBackground;
	public GameObject pLoadingBackground1024x600;
	public SpriteText TextLoading;
	
	public GameObject pStoreBlackBackground;
	
	public UIButton btnMenu;
	public UIButton btnTwitter;
	public UIButton btnFaceBook;
	public UIButton btnEmail;
	public UIButton btnPlay;
	public UIButton btnStore;
	public UIButton btnGCAchievment;
	public UIButton btnGCLeaderboards;
	
	private GUIController guiController;
	/// <summary>
	/// Set on the first play tap. Nothing in this class clears it, so later play taps are ignored
	/// for the life of this component.
	/// </summary>
	private bool isPlayBtnProcessing	= false;
	/// <summary>
	/// True from the store tap until OnBackToResults runs.
	/// </summary>
	private bool isStorePanelActive		= false;
	/// <summary>
	/// Set by each purchase handler and cleared only by StorePurchaseFinished, so only one purchase
	/// request is in flight at a time.
	/// </summary>
	private bool isProcessingIAP 		= false;
	
	private void Awake()
	{
		// Puts the distance display at the origin and the points display three units below it,
		// keeping each one's z.
		pResultsDistanceScore.transform.position = new Vector3(0.0f, 0.0f, pResultsDistanceScore.transform.position.z);
		pResultsPointsScore.transform.position = new Vector3(0.0f, -3.0f, pResultsPointsScore.transform.position.z);
	}
	
	private void OnEnable()
	{
		// Each subscription here is undone in OnDisable. The store events are hooked only if
		// StoreMgr exists when this component is enabled.
		EtceteraAndroidManager.alertButtonClickedEvent += AlertButtonClicked;
		if (Managers.StoreMgr != null)
		{
			Managers.StoreMgr.StorePurchaseInitiated += StorePurchaseInitated;
			Managers.StoreMgr.StorePurchaseComplete  += StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseFailed 	 += StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseCancelled += StorePurchaseFinished;
		}
	}
	
	private void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= AlertButtonClicked;
		if (Managers.StoreMgr != null)
		{
			Managers.StoreMgr.StorePurchaseInitiated -= StorePurchaseInitated;
			Managers.StoreMgr.StorePurchaseComplete  -= StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseFailed 	 -= StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseCancelled -= StorePurchaseFinished;
		}
	}
	
	private void Update()
	{
		// Back Button Handling
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// While the store panel is open, Escape closes it. Otherwise Escape asks whether to
			// quit.
			if (isStorePanelActive == true)
			{
				OnBackToResults();
			}
			else
			{
				EtceteraAndroid.showAlert("Quitting?", "Would you like to quit the app?", "Yes, Quit", "Cancel");
			}
		}
	}
	
	private void AlertButtonClicked(string msg)
	{
		// The alert reports the label of the tapped button, so this string must match the label
		// passed to showAlert in Update. Cancel, and the "Okay" alerts, do nothing here.
		if (msg.Equals("Yes, Quit"))
		{
			Application.Quit();
		}
	}
	
	// Use this for initialization
	void Start() 
	{
		Managers.SoundMgr.PlaySFX(16);
	}
	
	private void Play()
	{
		// Instantiate Loading Background GameObject
		if (pLoadingBackground != null)
		{
			// The two tablet platforms get the 1024x600 background; every other platform gets the
			// default one.
			if (Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE || Managers.CurrentPlatform == PLATFORM.NOOKTABLET)
				Instantiate(pLoadingBackground1024x600, new Vector3(0,0,-2), Quaternion.identity);
			else
				Instantiate(pLoadingBackground, new Vector3(0,0,-2), Quaternion.identity);
			
			// Spawn the "Loading" Text as well.
			GameObject loadingText          = Instantiate(TextLoading.gameObject, new Vector3(0, 0, -2.1f), Quaternion.identity) as GameObject;
			SpriteText loadingSpriteText    = loadingText.GetComponent<SpriteText>();
			if (loadingSpriteText != null)
			{
				loadingSpriteText.SetCharacterSize( loadingSpriteText.characterSize * 1.0f );
			}
		}
		
		// The state change happens even when no loading background is assigned.
		Managers.GameStateMgr.SetState(typeof(GamePlayState));
	}
	
	private void MainMenu()
	{
		Managers.GameStateMgr.SetState(typeof(MainMenuState));	
	}
	
	/// <summary>
	/// Buttons are hidden one second after the panel starts moving in, so they stay visible during
	/// the transition; if back was pressed inside that second, the panel is gone and they stay.
	/// </summary>
	private IEnumerator BringInStorePanel()
	{
		// The panel starts moving in at once; the buttons are hidden later so they stay visible
		// during the transition.
		panelManager.BringIn("pnl_Store_Results");
		
		yield return new WaitForSeconds(1);
		if (isStorePanelActive == false) yield break;
		
		btnMenu.gameObject.active			= false;
		btnTwitter.gameObject.active		= false;
		btnFaceBook.gameObject.active		= false;
		btnEmail.gameObject.active			= false;
		btnPlay.gameObject.active			= false;
		btnStore.gameObject.active			= false;
		btnGCAchievment.gameObject.active	= false;
		btnGCLeaderboards.gameObject.active = false;

	}
	
	
	#region UI Functions
    protected virtual void OnAchievements()
    {
		// Both this handler and OnLeaderboards open their view and log an event only when the user
		// is logged in. Otherwise they show an alert.
		if (Managers.OpenFeintMgr.OpenFeint.isUserLoggedIn())
		{
			Managers.OpenFeintMgr.LaunchAchievments();
			FlurryAndroid.logEvent("r_GCAchievements", false);
		}
		else
		{
			EtceteraAndroid.showAlert("Achievements", "Achievements require Open Feint Login", "Okay");
		}
    }
    
    protected virtual void OnLeaderboards()
    {
		if (Managers.OpenFeintMgr.OpenFeint.isUserLoggedIn())
		{
			Managers.OpenFeintMgr.LaunchLeaderboards();
			FlurryAndroid.logEvent("r_GCLeaderboards", false);
		}
		else
		{
			EtceteraAndroid.showAlert("Leaderboards", "Leaderboards require Open Feint Login", "Okay");
		}
    }
    
 	
	
    protected virtual void OnTwitter()
    {
		Settings.s_Instance.LaunchTwitter();
    }
	
    protected virtual void OnFacebook()
    {
		Settings.s_Instance.LaunchFacebook();
    }
	
    protected virtual void OnEmail()
    {
		Settings.s_Instance.LaunchEmail();
    }
	
	
    /// <summary>
    /// Restores the eight buttons hidden by BringInStorePanel. The flag is cleared here, so if this
    /// runs within the coroutine's first second, the coroutine exits without hiding anything.
    /// </summary>
    protected virtual void OnBackToResults()
    {
		btnMenu.gameObject.active			= true;
		btnTwitter.gameObject.active		= true;
		btnFaceBook.gameObject.active		= true;
		btnEmail.gameObject.active			= true;
		btnPlay.gameObject.active			= true;
		btnStore.gameObject.active			= true;
		btnGCAchievment.gameObject.active	= true;
		btnGCLeaderboards.gameObject.active = true;
		
		isStorePanelActive = false;
		panelManager.Dismiss(UIPanelManager.MENU_DIRECTION.DOWN);
	}
	
	
    protected virtual void OnResultsMainMenu()
    {
		FlurryAndroid.logEvent("r_Menu", false);
        MainMenu();
    }
	
    /// <summary>
    /// The flag is set before Play, so a second tap in the same frame or later is ignored.
    /// </summary>
    protected virtual void OnResultsPlayGame()
    {
		if (isPlayBtnProcessing == false)
		{
			isPlayBtnProcessing = true;
			FlurryAndroid.logEvent("r_Play_Game", false);
			Play();
		}
    }
	
    protected virtual void OnResultsIAPPowerUps()
    {
		// The flag must be true before the coroutine checks it after its one-second wait, or the
		// buttons would never be hidden.
		isStorePanelActive = true;
		StartCoroutine(BringInStorePanel());
	}
	
	private void StorePurchaseInitated()
	{
		if (pStoreBlackBackground != null)
		{
			// Shows the black backdrop while a purchase is in progress.
			pStoreBlackBackground.renderer.enabled = true;
		}
	}

	/// <summary>
	/// Complete, failed and cancelled purchases all end here: this clears isProcessingIAP and hides
	/// the backdrop.
	/// </summary>
	private void StorePurchaseFinished()
	{
		isProcessingIAP = false;
		if (pStoreBlackBackground != null)
		{
			pStoreBlackBackground.renderer.enabled = false;
		}
	}


	/// <summary>
	/// The three purchase handlers differ only in amount (15, 40 or 100). The amount is logged as a
	/// string and passed to the store as an int.
	/// </summary>
	protected virtual void OnIAPInvincibility15()
	{
		if (isProcessingIAP == false)
		{
			isProcessingIAP = true;
			
			Dictionary<string, string> purchasedPowerUpDict = new Dictionary<string, string>();
			purchasedPowerUpDict.Add("Amount", "15");
			FlurryAndroid.logEvent("r_Power_Ups_Purchased", purchasedPowerUpDict, false);
			
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(15);
		}
	}
	protected virtual void OnIAPInvincibility40()
	{
		if (isProcessingIAP == false)
		{
			isProcessingIAP = true;

			Dictionary<string, string> purchasedPowerUpDict = new Dictionary<string, string>();
			purchasedPowerUpDict.Add("Amount", "40");
			FlurryAndroid.logEvent("r_Power_Ups_Purchased", purchasedPowerUpDict, false);
			
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(40);
		}
	}
	protected virtual void OnIAPInvincibility100()
	{
		if (isProcessingIAP == false)
		{
			isProcessingIAP = true;

			Dictionary<string, string> purchasedPowerUpDict = new Dictionary<string, string>();
			purchasedPowerUpDict.Add("Amount", "100");
			FlurryAndroid.logEvent("r_Power_Ups_Purchased", purchasedPowerUpDict, false);
			
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(100);
		}
	}
	#endregion
}
