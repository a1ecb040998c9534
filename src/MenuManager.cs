/*
 * Runs the main menu as a small mode machine. A press picks a mode, brings in a UI panel and
 * raises onTransitionCamera; MenuCamera's CameraTransitionComplete then reopens input.
 * isMenuTransitioning blocks the gated menu buttons from one press until that completion arrives.
 * Stats, Options and How to Play first run FlowerOpening, which plays a character clip and a
 * sprite before LoadOptions. Play switches to the gameplay state only once the camera stops. Store
 * purchase events dim the screen and release the purchase lock.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MenuManager : MonoBehaviour
{
	/// <summary>
	/// Raised by FireGun with true after the intro delay, or raised directly with false from Start
	/// when there is no intro.
	/// </summary>
	public delegate void GunFired(bool isIntro);					// delegate for gun fired
	public static event GunFired onGunFired;
	
	public delegate void MenuManagerEventHandler<T> (T arg);
	/// <summary>
	/// Raised by FlowerOpening with barrelEndTransform, half a second after the flower clip starts.
	/// </summary>
	public static event MenuManagerEventHandler <Transform> JalmefenShoot;
	
	public delegate void TransitionCamera(int theDir);
	/// <summary>
	/// 1 slides the camera to the menu view and -1 to the panel view, as MenuCamera maps them.
	/// </summary>
	public static event TransitionCamera onTransitionCamera;
	
	// instance for spot to access
	public static MenuManager s_Instance;
	
	/// <summary>
	/// Only Menu and Play change what CameraTransitionComplete does. Escape shows the quit prompt
	/// only in Menu; in every other mode it returns to the menu.
	/// </summary>
	private enum MenuMode
	{	Init,
		Intro,
		Menu,
		MoreGames,
		Store,
		About,
		Stats,
		Options,
		HowToPlay,
		Play
	};
	
	public UIPanelManager 			menuPanels;
	public UIButton 				btnMoreGames;
	public UIButton 				btnStore;
	public UIButton 				btnAbout;
	public UIButton 				btnStatsBulb;
	public UIButton 				btnStatsStem;
	public UIButton 				btnOptionsBulb;
	public UIButton 				btnOptionsStem;
	public UIButton 				btnHowToPlayBulb;
	public UIButton 				btnHowToPlayStem;
	public UIButton 				btnPlay;
	
	public UIButton 				btnGCLeaderboards;
	public UIButton 				btnGCAchievements;
	
	public UIButton 				btnBackMenu;
	public UIButton 				btnVideos;
	public PackedSprite 			flowerOpeningSprite;
	public UIRadioBtn[] 			btn_About_RadioArray;
	
	public UISlider 				sliderSFXVolume;
	public UISlider 				sliderMusicVolume;
	
	public UIScrollList 			sListAbout;
	
	public GameObject 				pSampleSpriteText;
	public SpriteText score1;
	public SpriteText score2;
	public SpriteText score3;
	public SpriteText score4;
	public SpriteText score5;
	public SpriteText distance1;
	public SpriteText distance2;
	public SpriteText distance3;
	public SpriteText distance4;
	public SpriteText distance5;
	
	public GameObject 				menuJalmefen;
	public Transform 				barrelEndTransform;
	public GameObject 				pSmokeEffect;
	public GameObject 				pStoreBlackBackground;
	
	/// <summary>
	/// Stays Init until Start reads the game state or a button picks a mode.
	/// </summary>
	MenuMode 						myMode = MenuMode.Init;

	/// <summary>
	/// Set by each gated button and by Start, and cleared only in CameraTransitionComplete.
	/// </summary>
	bool 							isMenuTransitioning;
	/// <summary>
	/// Set by the OnIAP handlers and cleared by any of the complete, failed or cancelled store
	/// events, so a second purchase can't start meanwhile.
	/// </summary>
	bool 							isProcessingIAP;

	AudioSource 					audioSource;
	SpriteText 						spriteText;
	
	MenuJalmefenController 			menuJalmefenController;
	
	
	void Awake()
	{
		sliderMusicVolume.AddValueChangedDelegate(SliderChanges);
		sliderSFXVolume.AddValueChangedDelegate(SliderChanges);
		// Only the SFX slider gets a release handler, so a sample sound plays once on release
		// rather than on every value change.
		sliderSFXVolume.AddInputDelegate(SliderReleaseSFX);
		
		// On the Kindle platform both volume sliders default to full.
		if(Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE){
			sliderMusicVolume.defaultValue = 1.0f;
			sliderSFXVolume.defaultValue = 1.0f;
		}
		
		if(btnBackMenu != null)
		{
			// Kept hidden until CameraTransitionComplete runs in Menu mode.
			btnBackMenu.gameObject.SetActiveRecursively(false);
		}
		
		if(Managers.StoreMgr != null)
		{
			// purchase delegates
			Managers.StoreMgr.StorePurchaseInitiated += StorePurchaseInitated;
			Managers.StoreMgr.StorePurchaseComplete += StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseFailed += StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseCancelled += StorePurchaseFinished;
		}
	}
	
	void OnEnable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent += AlertButtonClicked;
		MenuCamera.CameraTransitionComplete +=CameraTransitionComplete;
	}

	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= AlertButtonClicked;
		
		MenuCamera.CameraTransitionComplete -=CameraTransitionComplete;
		
		if(Managers.StoreMgr != null)
		{
			// purchase delegates
			Managers.StoreMgr.StorePurchaseInitiated -= StorePurchaseInitated;
			Managers.StoreMgr.StorePurchaseComplete -= StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseFailed -= StorePurchaseFinished;
			Managers.StoreMgr.StorePurchaseCancelled -= StorePurchaseFinished;
		}
	}

	// Use this for initialization
	void Start()
	{
		// Assigned in Start, so other scripts' Awake methods still see it as null.
		s_Instance = this;

		// Assign Menu Event Delegates
		btnBackMenu.AddInputDelegate(BtnBackMenu);
		btnMoreGames.AddInputDelegate(BtnMoreGames);
		// The store button is optional; the other buttons below are dereferenced without a check.
		if(btnStore != null)
		{
			btnStore.AddInputDelegate(BtnStore);
		}
		btnAbout.AddInputDelegate(BtnAbout);
		btnStatsBulb.AddInputDelegate(BtnStats);
		btnStatsStem.AddInputDelegate(BtnStats);
		btnOptionsBulb.AddInputDelegate(BtnOptions);
		btnOptionsStem.AddInputDelegate(BtnOptions);
		btnHowToPlayBulb.AddInputDelegate(BtnHowToPlay);
		btnHowToPlayStem.AddInputDelegate(BtnHowToPlay);
		btnPlay.AddInputDelegate(BtnPlay);
		btnVideos.AddInputDelegate(BtnVideos);
		sListAbout.AddItemSnappedDelegate(AboutScrollListIndicator);
		// Every radio button shares one handler, which finds its index by comparing references.
		foreach(UIRadioBtn item in btn_About_RadioArray)
		{
			item.AddInputDelegate(ChangeScrollListSelectedItem);
		}
		
		if(menuJalmefen!=null)
		{
			menuJalmefenController = menuJalmefen.GetComponentInChildren<MenuJalmefenController>();
		}else
		{
			Debug.LogError("ERROR: ("+this.gameObject.name+") MenuManager missing menu jalmefen. Didyou forget to relink it?");
		}
		
		// Locks the gated buttons from the start until the first CameraTransitionComplete.
		isMenuTransitioning = true;
		
		// Fire gun if intro
		if(Managers.GameStateMgr.State is MainMenuState)
		{
			if(((MainMenuState)Managers.GameStateMgr.State).isIntro)
			{
            	// The intro fires the gun after a 2-second wait; without an intro the event is
            	// raised at once and the mode goes straight to Menu.
            	StartCoroutine(FireGun(true, 2));
				myMode = MenuMode.Intro;
			}else
			{
				onGunFired(false);
				myMode = MenuMode.Menu;
			}
		}
		GameObject SmokeEffect = (GameObject)Instantiate(pSmokeEffect, barrelEndTransform.position, Quaternion.identity);
		// Parenting makes the smoke follow the barrel end.
		SmokeEffect.transform.parent = barrelEndTransform;
		
	}
	
	void Update()
	{
		// In Menu this asks to quit; in any other mode, including Intro and Play, it returns to
		// the menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(myMode == MenuMode.Menu)
			{
				EtceteraAndroid.showAlert("Quitting?", "Would you like to quit the app?", "Yes, Quit", "Cancel");
			}else{
				LoadMenu();
			}	
		}
	}
	
	private void AlertButtonClicked(string msg)
	{
		// Matches the exact button label passed to showAlert in Update, so the two strings must
		// stay identical.
		if(msg.Equals("Yes, Quit")){
			Application.Quit();
		}
	}
	
	
	IEnumerator FireGun(bool isIntro, int theDelay)
	{
		// theDelay is in seconds, so Start's 2 means the shot comes two seconds after Start.
		yield return new WaitForSeconds(theDelay);
		
		// Play sound
		Managers.SoundMgr.PlaySFX( SoundClipEnum.Gun_Shot);
		
		if(onGunFired != null)
		{
			onGunFired(isIntro);
		}
		
		yield break;
	}

	/// <summary>
	/// Show menu options
	/// </summary>
	public void LoadMenu()
	{
		// hide all panels
		menuPanels.Dismiss();
		Managers.SoundMgr.PlaySFX( SoundClipEnum.Contigo_Ya);
		
		if(onTransitionCamera != null)
		{
			onTransitionCamera(1);
			
			// The flag defaults to 0, so the alert shows on the first return to the menu and is
			// then stored as 1. It is only reached when a camera listener exists.
			if(EncryptedPlayerPrefs.GetInt("OpenFeintPrompt", 0) != 1)
			{
				EtceteraAndroid.showAlert ("Achievements/Leaderboards", 
					"Achievements and Leaderboards are run through OpenFeint. Log in through the Stats Menu.", "Okay");
				EncryptedPlayerPrefs.SetInt("OpenFeintPrompt",1);
			}
		}
		
		// Set after raising the event, but the camera only completes 1.5 seconds later, so
		// CameraTransitionComplete sees Menu and shows the back button.
		myMode = MenuMode.Menu;
	}

	/// <summary>
	/// 0: Load More Games, 1: Load Store, 2: Load About, 3: Load Stats, 
	/// 4: Load Options, 5: Load How to Play, 6: Play
	/// </summary>
	/// <param name="theMode"></param>
	private void LoadOptions(int theMode)
	{
		Managers.SoundMgr.PlaySFX( SoundClipEnum.Contigo_Ya);
		
		switch(theMode)
		{
			case(0):
				menuPanels.BringIn("pnl_MoreGames");
				myMode = MenuMode.MoreGames;
				FlurryAndroid.logEvent("m_More Games");
				break;
			
			case(1):
				menuPanels.BringIn("pnl_Store");
				myMode = MenuMode.Store;
				FlurryAndroid.logEvent("m_Power_Ups");
				break;
			
			case(2):
				menuPanels.BringIn("pnl_About");
				// A duration of 0 resets the About list to its first item instantly.
				sListAbout.ScrollToItem(0, 0f);
				myMode = MenuMode.About;
				FlurryAndroid.logEvent("m_About");
				break;
			
			case(3):
				// Scores are written before the panel comes in, so it never shows stale values.
				UpdateStats();	
				menuPanels.BringIn("pnl_Stats");
				myMode = MenuMode.Stats;
				FlurryAndroid.logEvent("m_Stats");
				break;
			
			case(4):
				menuPanels.BringIn("pnl_Options");
				myMode = MenuMode.Options;
				FlurryAndroid.logEvent("m_Options");
				break;
			
			case(5):
				menuPanels.BringIn("pnl_HowToPlay");
				myMode = MenuMode.HowToPlay;
				FlurryAndroid.logEvent("m_How_To_Play");
				break;
			
			case(6):
				// Once the camera stops, Play mode makes CameraTransitionComplete switch to the
				// gameplay state instead of showing the back button.
				myMode = MenuMode.Play;
				if(btnBackMenu != null)
				{
					btnBackMenu.gameObject.SetActiveRecursively(false);
				}
				menuPanels.BringIn("pnl_Loading");
				break;
			
			default:break;
		}
		
		// Runs for every theMode, including values outside 0 to 6, so the camera always moves to
		// the panel view.
		if(onTransitionCamera != null)
		{
			onTransitionCamera(-1);
		}
	}
	
	public void UpdateStats()
	{
		// The top row reads index 4 and the bottom row index 0, so each list needs at least five
		// entries. For example, scores {10,20,30,40,50} show 50 first.
		score1.Text = Managers.ScoreMgr.ScoresList[4].ToString();
		score2.Text = Managers.ScoreMgr.ScoresList[3].ToString();
		score3.Text = Managers.ScoreMgr.ScoresList[2].ToString();
		score4.Text = Managers.ScoreMgr.ScoresList[1].ToString();
		score5.Text = Managers.ScoreMgr.ScoresList[0].ToString();
		
		distance1.Text = Managers.ScoreMgr.DistancesList[4].ToString();
		distance2.Text = Managers.ScoreMgr.DistancesList[3].ToString();
		distance3.Text = Managers.ScoreMgr.DistancesList[2].ToString();
		distance4.Text = Managers.ScoreMgr.DistancesList[1].ToString();
		distance5.Text = Managers.ScoreMgr.DistancesList[0].ToString();
	}

	/*************************************
	 *  
	 * Menu Buttons
	 * 
	 ************************************/
	void BtnMoreGames(ref POINTER_INFO ptr)
	{
		// Only a press counts, and only when no transition is running; the lock is set before the
		// panel loads.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			LoadOptions(0);
		}
	}
	
	void BtnStore(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			LoadOptions(1);
		}
	}

	void BtnAbout(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			LoadOptions(2);
		}
	}

	void BtnStats(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			// The bulb transform is passed so the opening sprite is placed on and parented to that
			// bulb.
			StartCoroutine(FlowerOpening(3, btnStatsBulb.transform));
		}
	}

	void BtnOptions(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			StartCoroutine(FlowerOpening(4, btnOptionsBulb.transform));
		}
	}

	void BtnHowToPlay(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			StartCoroutine(FlowerOpening(5, btnHowToPlayBulb.transform));
		}
	}

	void BtnPlay(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !isMenuTransitioning)
		{
			isMenuTransitioning = true;
			LoadOptions(6);
		}
	}

	void BtnBackMenu(ref POINTER_INFO ptr)
	{
		// Not gated by isMenuTransitioning, so back works even mid-transition.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			LoadMenu();
		}
	}

	void BtnVideos(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			FlurryAndroid.logEvent("m_Videos");
			// Logs its own event name, then shares the page opener with the About screen.
			JalmefenYoutube();
		}
	}

	void BtnOpenFeint()
	{
		// Opens the dashboard when the check passes; otherwise it starts initialization instead.
		if(Managers.OpenFeintMgr.CheckOF())
		{
			Managers.OpenFeintMgr.OpenDashboard();
		}else{
			Managers.OpenFeintMgr.InitOF();
		}
	}

	IEnumerator FlowerOpening(int option, Transform bulbTransform)
	{
		
		// 3, 4 and 5 pick the top, middle and bottom flower clips; any other option plays no clip
		// but still runs the rest.
		switch(option)
		{
			case 3:
				menuJalmefenController.MyAnimation.CrossFade(menuJalmefenController.TopFlowerString);
				break;
			case 4:
				menuJalmefenController.MyAnimation.CrossFade(menuJalmefenController.MidFlowerString);
				break;
			case 5:
				menuJalmefenController.MyAnimation.CrossFade(menuJalmefenController.BottomFlowerString);
				break;
		}
		
		// Fixed delay before the shot, not read from the clip.
		float jalmefenAnimLength = 0.5f;
		
		yield return new WaitForSeconds(jalmefenAnimLength);
		
		if(JalmefenShoot != null)
		{
			JalmefenShoot(barrelEndTransform);
		}
		
		Managers.SoundMgr.PlaySFX( SoundClipEnum.Gun_Shot);
		flowerOpeningSprite.renderer.enabled = true;
		Vector3 newPosition = bulbTransform.position;
		// Shifting 0.1 along -z separates the sprite from the bulb in depth.
		newPosition.z -= 0.1f;
		flowerOpeningSprite.transform.position = newPosition;
		flowerOpeningSprite.transform.parent = bulbTransform;
		
		// start the opening animation
		float openingLength = flowerOpeningSprite.GetAnim("Opening").GetLength();
		flowerOpeningSprite.PlayAnim("Opening");
		
		// Timeline: with a 1-second Opening clip, the panel loads 1.5 seconds after the press and
		// the sprite hides at 2 seconds.
		yield return new WaitForSeconds(openingLength);
		LoadOptions(option);
		
		yield return new WaitForSeconds(0.5f);
		flowerOpeningSprite.renderer.enabled = false;
		// Detaching lets the same sprite be placed on another bulb next time.
		flowerOpeningSprite.transform.parent = null;
	}
	
	/*********************************
	 *  Scroll List Management
	 * 
	 * *******************************/
	int GetScrollListSelectedIndex(UIScrollList scrollList, IUIListObject obj)
	{
		// Linear search by reference.
		for(int i=0; i<scrollList.Count; i++)
		{
			if(obj == scrollList.GetItem(i))
			{
				return i;
			}
		}
		return 0; // unexpectedly return index 0
	}
	
	void AboutScrollListIndicator(IUIObject obj)
	{
		int selectedIndex = GetScrollListSelectedIndex(sListAbout, obj as IUIListObject);
		// The list index is used directly in the radio array, so both must list the same items in
		// the same order.
		UIRadioBtn radioBtn = btn_About_RadioArray[selectedIndex];
		if(radioBtn == null)
		{
			Debug.LogError("ERROR: ("+this.gameObject.name+") failed to find the radio buttons");
		}
		radioBtn.Value = true; // toggle the radio button
	}

	/// <summary>
	/// Sets the scroll lists selected item and centers it
	/// </summary>
	/// <param name="ptr">Pointer.</param>
	void ChangeScrollListSelectedItem(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			for(int i=0; i< btn_About_RadioArray.Length ; i++)
			{
				if((UIRadioBtn)ptr.targetObj == btn_About_RadioArray[i])
				{
					// The pressed button's index scrolls the list there over 1 second; a press on
					// no matching button does nothing.
					sListAbout.ScrollToItem(i, 1f, EZAnimation.EASING_TYPE.ExponentialOut);
					break;
				}
			}
		}
	}
	
	void CameraTransitionComplete()
	{
		// Cleared in every mode, so the gated buttons reopen after any camera slide.
		isMenuTransitioning = false;
		
		if(myMode == MenuMode.Menu)
		{
			btnBackMenu.gameObject.SetActiveRecursively(true);
		}else if(myMode == MenuMode.Play)
		{
			FlurryAndroid.logEvent("m_Play_Game");
			// The state change waits for the slide to finish, so the loading panel is visible
			// during it.
			Managers.GameStateMgr.SetState(typeof(GamePlayState));
		}
	}
	
	/**********************************************
	 *  Options Callbacks
	 * 
	 * ********************************************/
	
	void SliderChanges(IUIObject obj)
	{
		// One handler serves both sliders by comparing the sender's reference.
		if(obj == sliderMusicVolume)
		{
			Managers.SoundMgr.SetMusicVolume(sliderMusicVolume.Value);
		}else if(obj == sliderSFXVolume)
		{
			Managers.SoundMgr.SetSFXVolume(sliderSFXVolume.Value);
		}
	}
	
	void SliderReleaseSFX(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			Managers.SoundMgr.PlaySFX( SoundClipEnum.Hit_Cloth);
		}
	}
	
	/**********************************************
	 *  Store
	 * 
	 * ********************************************/
	void StorePurchaseInitated()
	{
		if(pStoreBlackBackground != null)
		{
			// Dims the screen while a purchase is in progress.
			pStoreBlackBackground.renderer.enabled = true;
		}
	}
	
	void StorePurchaseFinished()
	{
		// Complete, failed and cancelled all land here, so the lock and the dimming clear on any
		// outcome.
		isProcessingIAP = false;
		
		if(pStoreBlackBackground != null)
		{
			pStoreBlackBackground.renderer.enabled = false;
		}
	}
	
	/**********************************************
	 * 
	 *  Menu Buttons
	 * 
	 * ********************************************/

	/// <summary>
	/// Opens the artist's facebook page
	/// </summary>
	public void AboutJalmefenFacebook()
	{
		// Each About link method logs its own event before opening its page.
		FlurryAndroid.logEvent("m_About_FW_FB");
		Application.OpenURL("http://www.facebook.com/exampleartistpage");
	}
	
	/// <summary>
	/// Opens the artist's twitter page
	/// </summary>
	public void AboutJalmefenTwitter()
	{
		FlurryAndroid.logEvent("m_About_FW_Twitter");
		Application.OpenURL("http://twitter.com/#!/exampleartist");
	}

	/// <summary>
	/// Opens the artist's YouTube page
	/// </summary>
	public void AboutJalmefenYouTube()
	{
		FlurryAndroid.logEvent("m_About_FW_YouTube");
		// The page opener logs nothing itself, so callers log their own event first.
		JalmefenYoutube();
	}

	/// <summary>
	/// Opens the artist's YouTube page
	/// </summary>
	void JalmefenYoutube()
	{
		Application.OpenURL("http://www.youtube.com/user/exampleartist");
	}

	/// <summary>
	/// Opens the artist's web page
	/// </summary>
	public void AboutJalmefenWebSite()
	{
		FlurryAndroid.logEvent("m_About_FW_Web");
		Application.OpenURL("http://artist.example/");
	}

	/// <summary>
	/// Opens the developer's facebook page
	/// </summary>
	public void AboutThrusterFacebook()
	{
		FlurryAndroid.logEvent("m_About_Thruster_FB");
		Application.OpenURL("http://www.facebook.com/ExampleStudioApps");
	}

	/// <summary>
	/// Opens the developer's Twitter page
	/// </summary>
	public void AboutThrusterTwitter()
	{
		FlurryAndroid.logEvent("m_About_Thruster_Twitter");
		Application.OpenURL("http://twitter.com/#!/@ExampleStudioApps");
	}

	/// <summary>
	/// Opens the developer's YouTube page
	/// </summary>
	public void AboutThrusterYouTube()
	{
		FlurryAndroid.logEvent("m_About_Thruster_YouTube");
		Application.OpenURL("http://www.youtube.com/user/ExampleStudioApps");
	}
	
	/// <summary>
	/// Open the developer's web page
	/// </summary>
	public void AboutThrusterWebSite()
	{
		FlurryAndroid.logEvent("m_About_Thruster_Web");
		Application.OpenURL("http://www.publisher.example/studioapps");
	}

	/// <summary>
	/// Open the agency web page
	/// </summary>
	public void AboutCollectiveWebSite()
	{
		FlurryAndroid.logEvent("m_About_Collective_Web");
		Application.OpenURL("http://www.agency.example/");
	}

	/// <summary>
	/// Doodle Bomb
	/// </summary>
	public void MoreGamesDoodleBomb()
	{
		// Each More Games method logs the same event name with a different Game parameter.
		Dictionary<string,string>  articleParams = new Dictionary<string, string>();
		articleParams.Add("Game", "Doodle Bomb");
		FlurryAndroid.logEvent ("m_More_Games_Type",articleParams);
	}
	
	// Wings
	public void MoreGamesWings()
	{
		Dictionary<string,string>  articleParams = new Dictionary<string, string>();
		articleParams.Add("Game", "Wings Earth");
		FlurryAndroid.logEvent ("m_More_Games_Type",articleParams);
	}
	
	// Annoying Orange
	public void MoreGamesAnnoyingOrange()
	{
		Dictionary<string,string>  articleParams = new Dictionary<string, string>();
		articleParams.Add("Game", "Annoying Orange");
		FlurryAndroid.logEvent ("m_More_Games_Type",articleParams);
		// Only this entry opens a store page, and the page it opens depends on the platform.
		if(Managers.CurrentPlatform == PLATFORM.AMAZONKINDLEFIRE){
			Application.OpenURL("http://store.example/kindle-game");
		}else{
			Application.OpenURL("http://store.example/android-game");
		}
	
	}

	protected virtual void OnIAPInvincibility15()
	{
		// Ignored while a purchase is running, until one of the store finish events clears the
		// flag.
		if(!isProcessingIAP)
		{
			isProcessingIAP = true;
			
			Dictionary<string,string>  articleParams = new Dictionary<string, string>();
			articleParams.Add("Amount", "15");
			FlurryAndroid.logEvent ("m_Power_Ups_Purchased",articleParams);
			Debug.Log(FindObjectOfType(typeof(IABAndroidManager)).ToString() + " actually exists");
			// The count passed to the store matches the Amount logged above; the 40 and 100
			// handlers follow the same pattern.
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(15);
		}
	}

	protected virtual void OnIAPInvincibility40()
	{
		if(!isProcessingIAP)
		{
			isProcessingIAP = true;
			
			Dictionary<string,string>  articleParams = new Dictionary<string, string>();
			articleParams.Add("Amount", "40");
			FlurryAndroid.logEvent ("m_Power_Ups_Purchased",articleParams);
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(40);
		}
	}

	protected virtual void OnIAPInvincibility100()
	{
		if(!isProcessingIAP)
		{
			isProcessingIAP = true;
			
			Dictionary<string,string>  articleParams = new Dictionary<string, string>();
			articleParams.Add("Amount", "100");
			FlurryAndroid.logEvent ("m_Power_Ups_Purchased",articleParams);
			Managers.StoreMgr.IAPInitiatePurchaseInvincibility(100);
		}
	}
}
