/*
 * Builds the game's three scenes in code, with the object names and field links that the scripts
 * and Commands rely on, and creates the Managers object that starts the game. Boot registers one
 * builder per scene name and builds Managers inside EngineHost.Build, so Awake and OnEnable run
 * only after the sound clips are assigned. Make, Button, Text and Hidden create named objects
 * under an optional parent. Each scene builder then fills MenuManager's or ResultsManager's fields
 * with those objects. Panel objects must keep their exact names, because UIPanelManager.BringIn
 * matches children by name.
 */
using UnityEngine;

/// <summary>
/// The host's part: the boot object and the scenes, built in code with the objects that the
/// scripts link. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers the scenes and builds the persistent Managers object, which starts the game.
	/// </summary>
	public static void Boot()
	{
		// The order of registration sets the level number that OnLevelWasLoaded receives:
		// MenuScene 0, GameScene 1, ResultsScene 2.
		EngineHost.RegisterScene("MenuScene", Menu);
		EngineHost.RegisterScene("GameScene", Game);
		EngineHost.RegisterScene("ResultsScene", Results);
		EngineHost.Build(delegate
		{
			GameObject managers = new GameObject("Managers");
			managers.AddComponent<Managers>();
			managers.AddComponent<StoreManager>();
			managers.AddComponent<IABAndroidManager>();
			SoundManager sound = managers.GetComponent<SoundManager>();
			// The first slots take their names from SoundClipEnum and the rest are numbered. Index
			// 2 becomes "Hit_Cloth" and index 3 becomes "sfx3".
			sound.sfxClips = new AudioClip[17];
			for (int i = 0; i < sound.sfxClips.Length; i++)
			{
				sound.sfxClips[i] = new AudioClip(i <= (int)SoundClipEnum.Hit_Cloth ? ((SoundClipEnum)i).ToString() : "sfx" + i);
			}
			// One music clip at index 0, since PlayMusic uses the AUDIO value as the array index.
			sound.musicClips = new AudioClip[] { new AudioClip(AUDIO.RESULTS_MUSIC.ToString()) };
		});
	}

	/// <summary>
	/// A null parent leaves the object at the root. A scene load removes root objects that are not
	/// kept on load, and their children go with them.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
		}
		return made;
	}

	/// <summary>
	/// A tap calls method on script through EngineHost.Send. With a null script, a tap only reaches
	/// the input delegates that the managers add themselves.
	/// </summary>
	static UIButton Button(string name, GameObject parent, MonoBehaviour script, string method)
	{
		UIButton button = Make(name, parent).AddComponent<UIButton>();
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
		return button;
	}

	static SpriteText Text(string name, GameObject parent, string text)
	{
		SpriteText sprite = Make(name, parent).AddComponent<SpriteText>();
		sprite.Text = text;
		return sprite;
	}

	/// <summary>
	/// A Renderer is added and disabled so that the object starts out invisible.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject hidden = Make(name, null);
		hidden.AddComponent<Renderer>().enabled = false;
		return hidden;
	}

	/// <summary>
	/// Objects that the scripts copy with Instantiate sit under an inactive root, as prefabs.
	/// </summary>
	static GameObject Prefabs()
	{
		GameObject prefabs = Make("Prefabs", null);
		// Children of an inactive root are not active in the hierarchy, so their behaviours are
		// neither woken nor updated until they are copied. Each call makes a new root.
		prefabs.active = false;
		return prefabs;
	}

	static void Menu()
	{
		GameObject camera = Make("Main Camera", null);
		camera.AddComponent<Camera>();
		MenuCamera menuCamera = camera.AddComponent<MenuCamera>();
		menuCamera.menuY = 10f;
		menuCamera.optionY = -10f;
		camera.AddComponent<CameraScreenViewportResizer>();
		Make("Spot", null).AddComponent<Spot>();

		MenuManager menu = Make("MenuManager", null).AddComponent<MenuManager>();
		// The smoke object sits under the inactive prefab root, so it serves only as a template to
		// copy.
		menu.pSmokeEffect = Make("pSmokeEffect", Prefabs());

		menu.menuJalmefen = Make("pMenuJalmefen", null);
		GameObject jalmefen = Make("Jalmefen", menu.menuJalmefen);
		GameObject model = Make("JalmefenModel", jalmefen);
		Animation animation = model.AddComponent<Animation>();
		// Each of these clips is added with a length of 1 second.
		foreach (string clip in new string[] { "Jalmefen@idle", "Jalmefen@topFlower", "Jalmefen@midFlower", "Jalmefen@bottomFlower" })
		{
			animation.AddClip(clip, 1f);
		}
		menu.barrelEndTransform = Make("AssaultRifleEnd", model).transform;
		Make("Bazooka", model);
		jalmefen.AddComponent<MenuJalmefenController>();

		GameObject flower = Hidden("flowerOpening");
		menu.flowerOpeningSprite = flower.AddComponent<PackedSprite>();
		// GetAnim finds this animation by the name "Opening" and reports its length of 0.5
		// seconds.
		menu.flowerOpeningSprite.animations.Add(new SpriteAnimation { name = "Opening", length = 0.5f });
		menu.pStoreBlackBackground = Hidden("pStoreBlackBackground");

		menu.btnMoreGames = Button("btnMoreGames", null, null, null);
		menu.btnStore = Button("btnStore", null, null, null);
		menu.btnAbout = Button("btnAbout", null, null, null);
		menu.btnStatsBulb = Button("btnStatsBulb", null, null, null);
		menu.btnStatsBulb.transform.position = new Vector3(-3f, 2f, 0f);
		menu.btnStatsStem = Button("btnStatsStem", null, null, null);
		menu.btnOptionsBulb = Button("btnOptionsBulb", null, null, null);
		menu.btnOptionsBulb.transform.position = new Vector3(0f, 3f, 0f);
		menu.btnOptionsStem = Button("btnOptionsStem", null, null, null);
		menu.btnHowToPlayBulb = Button("btnHowToPlayBulb", null, null, null);
		menu.btnHowToPlayBulb.transform.position = new Vector3(3f, 1f, 0f);
		menu.btnHowToPlayStem = Button("btnHowToPlayStem", null, null, null);
		menu.btnPlay = Button("btnPlay", null, null, null);
		menu.btnBackMenu = Button("btnBackMenu", null, null, null);

		// The children of pMenuPanels are the panels. UIPanelManager hides them in Awake and later
		// shows one by its name, such as "pnl_Store".
		GameObject panels = Make("pMenuPanels", null);
		menu.menuPanels = panels.AddComponent<UIPanelManager>();
		GameObject moreGames = Make("pnl_MoreGames", panels);
		Button("btnDoodleBomb", moreGames, menu, "MoreGamesDoodleBomb");
		Button("btnWings", moreGames, menu, "MoreGamesWings");
		Button("btnAnnoyingOrange", moreGames, menu, "MoreGamesAnnoyingOrange");
		menu.btnVideos = Button("btnVideos", moreGames, null, null);

		GameObject store = Make("pnl_Store", panels);
		// This creates btnIAP15, btnIAP40 and btnIAP100, which call OnIAPInvincibility15, 40 and
		// 100 on MenuManager.
		foreach (string amount in new string[] { "15", "40", "100" })
		{
			Button("btnIAP" + amount, store, menu, "OnIAPInvincibility" + amount);
		}

		GameObject about = Make("pnl_About", panels);
		menu.sListAbout = Make("sListAbout", about).AddComponent<UIScrollList>();
		GameObject radios = Make("radios", about);
		// In each row, the first entry names the page and the rest name its links. Page "Thruster"
		// with link "Twitter" gives button btnAboutThrusterTwitter, which calls
		// AboutThrusterTwitter.
		string[][] pages = new string[][]
		{
			new string[] { "Jalmefen", "Facebook", "Twitter", "YouTube", "WebSite" },
			new string[] { "Thruster", "Facebook", "Twitter", "YouTube", "WebSite" },
			new string[] { "Collective", "WebSite" }
		};
		// There is one radio button per page, at the same index as that page's list item. All of
		// them share the "radios" parent, so turning one on turns the others off.
		menu.btn_About_RadioArray = new UIRadioBtn[pages.Length];
		for (int i = 0; i < pages.Length; i++)
		{
			GameObject item = Make("item" + pages[i][0], menu.sListAbout.gameObject);
			menu.sListAbout.items.Add(item.AddComponent<UIListItem>());
			for (int link = 1; link < pages[i].Length; link++)
			{
				Button("btnAbout" + pages[i][0] + pages[i][link], item, menu, "About" + pages[i][0] + pages[i][link]);
			}
			menu.btn_About_RadioArray[i] = Make("btnRadio" + pages[i][0], radios).AddComponent<UIRadioBtn>();
		}

		GameObject stats = Make("pnl_Stats", panels);
		for (int i = 1; i <= 5; i++)
		{
			// Reflection fills MenuManager's public fields score1 to score5 and distance1 to
			// distance5. GetField sees only public fields, so a renamed field gives null and
			// SetValue then throws.
			typeof(MenuManager).GetField("score" + i).SetValue(menu, Text("score" + i, stats, ""));
			typeof(MenuManager).GetField("distance" + i).SetValue(menu, Text("distance" + i, stats, ""));
		}
		menu.btnGCLeaderboards = Button("btnGCLeaderboards", stats, menu, "BtnOpenFeint");
		menu.btnGCAchievements = Button("btnGCAchievements", stats, menu, "BtnOpenFeint");

		GameObject options = Make("pnl_Options", panels);
		menu.sliderMusicVolume = Make("sliderMusicVolume", options).AddComponent<UISlider>();
		// The slider takes this default of 0.5 in its own Start.
		menu.sliderMusicVolume.defaultValue = 0.5f;
		menu.sliderSFXVolume = Make("sliderSFXVolume", options).AddComponent<UISlider>();
		menu.sliderSFXVolume.defaultValue = 0.5f;

		Make("pnl_HowToPlay", panels);
		Text("textLoading", Make("pnl_Loading", panels), "Loading...");
	}

	static void Game()
	{
		// These names are the ones Commands looks up: pGameManager, UIContainer/pDistanceScore and
		// pPlatformManager.
		Make("pGameManager", null).AddComponent<GameManager>();
		GameObject container = Make("UIContainer", null);
		Make("pDistanceScore", container).AddComponent<DistanceScore>();
		Make("pPlatformManager", null).AddComponent<PlatformManager>();
		Text("pScoreHud", container, "").gameObject.AddComponent<ScoreHud>();
	}

	static void Results()
	{
		// A fresh inactive root holds the loading screen objects that the results scripts copy.
		GameObject prefabs = Prefabs();
		ResultsManager results = Make("ResultsManager", null).AddComponent<ResultsManager>();
		results.pResultsDistanceScore = Text("pResultsDistanceScore", null, "").gameObject;
		results.pResultsDistanceScore.AddComponent<ResultsDistanceScore>();
		results.pResultsPointsScore = Text("pResultsPointsScore", null, "").gameObject;
		results.pResultsPointsScore.AddComponent<ResultsPointsScore>();
		results.pLoadingBackground = Make("pLoadingBackground", prefabs);
		results.pLoadingBackground1024x600 = Make("pLoadingBackground1024x600", prefabs);
		results.TextLoading = Text("TextLoading", prefabs, "Loading...");
		results.pStoreBlackBackground = Hidden("pStoreBlackBackground");

		GameObject panels = Make("pResultsPanels", null);
		results.panelManager = panels.AddComponent<UIPanelManager>();
		GameObject store = Make("pnl_Store_Results", panels);
		Button("btnBackToResults", store, results, "OnBackToResults");
		// This creates the same three purchase buttons as the menu, but they call ResultsManager.
		foreach (string amount in new string[] { "15", "40", "100" })
		{
			Button("btnIAP" + amount, store, results, "OnIAPInvincibility" + amount);
		}

		results.btnMenu = Button("btnMenu", null, results, "OnResultsMainMenu");
		results.btnTwitter = Button("btnTwitter", null, results, "OnTwitter");
		results.btnFaceBook = Button("btnFaceBook", null, results, "OnFacebook");
		results.btnEmail = Button("btnEmail", null, results, "OnEmail");
		results.btnPlay = Button("btnPlay", null, results, "OnResultsPlayGame");
		results.btnStore = Button("btnStore", null, results, "OnResultsIAPPowerUps");
		results.btnGCAchievment = Button("btnGCAchievment", null, results, "OnAchievements");
		results.btnGCLeaderboards = Button("btnGCLeaderboards", null, results, "OnLeaderboards");
	}
}
