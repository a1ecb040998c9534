using UnityEngine;
using System;

//!!IMPORTANT
//ONLY ADD MANAGERS TO THIS CLASS THAT WILL BE PART OF EVERYSCENE.
//IF A MANAGER IS REFERANCED WITH Managers.xxxx
//IF THIS CLASS IS NO ON THE SCENE'S GAMEOBJECT THAN IT IS NOT IN EVERY SCENE!
//IF IT IS NOT IN EVERY SCENE, THEN IT WILL THROW A NULLPOINTREFERANCE .. AND THAT MEANS BAD :(

[RequireComponent(typeof(Settings))]
[RequireComponent(typeof(ScoreManager))]
[RequireComponent(typeof(OpenFeintManager))]
[RequireComponent(typeof(GameStateManager))]
[RequireComponent(typeof(SoundManager))]

public class Managers : MonoBehaviour
{
    //Holds the current Platform information
    private static PLATFORM currentPlatform;
    /// <summary>
    /// These are set only in Awake and read null until it runs. Read them from Start, since Awake
    /// order across objects is not fixed.
    /// </summary>
    private static GameStateManager gameStateManager;   
    private static SoundManager soundManager;
    private static ScoreManager scoreManager;
    private static Settings settings;
    private static StoreManager storeManager;
    private static OpenFeintManager openFeintManager;
    
    public static PLATFORM CurrentPlatform
    {
        get { return Managers.currentPlatform; }
    }
    
    public static GameStateManager GameStateMgr
    { 
        get { return gameStateManager; }
    }

    public static SoundManager SoundMgr
    {
        get { return soundManager; }
    }

    public static ScoreManager ScoreMgr
    {
        get { return scoreManager; }
    }

    public static Settings SettingsMgr
    {
        get { return settings; }
    }
    
    public static StoreManager StoreMgr
    {
        get { return storeManager; }
    }

    public static OpenFeintManager OpenFeintMgr
    {
        get { return openFeintManager; }
    }

    void Awake() 
    {
        //be persistant
        DontDestroyOnLoad(this.gameObject);

        //check for the current platform
        if(SystemInfo.deviceModel.Equals("iPad"))
        {
            currentPlatform = PLATFORM.IPAD;
        }
        else if(SystemInfo.deviceModel.Equals("iPhone") || SystemInfo.deviceModel.Equals("iPod touch"))
        {
            currentPlatform = PLATFORM.IPHONE_TOUCH;
        }
        else if(SystemInfo.deviceModel.Equals("Amazon Kindle Fire")) 
        {
            currentPlatform = PLATFORM.AMAZONKINDLEFIRE;
        }
		else if(SystemInfo.deviceModel.Contains("Barnes&Noble"))
		{
			// This uses Contains rather than Equals, so any model string holding this text counts.
			currentPlatform = PLATFORM.NOOKTABLET;
		}
        // NOTE: Android check MUST BE LAST since some device models could return (incorrect) 
        // Unity ANDROID constant and the tablets need to be checked first.
        else if (Application.platform == RuntimePlatform.Android) {
            currentPlatform = PLATFORM.ANDROID;
        }
        else
        {
            // With no match, currentPlatform keeps the enum's default zero value.
            Debug.LogError("ERROR: (" + gameObject.name + ") Cannot determine the platform");
        }

        //set the global state so other classes can get ahold of this instance
        gameStateManager = GetComponent<GameStateManager>();
        soundManager = GetComponent<SoundManager>();
        scoreManager = GetComponent<ScoreManager>();
        settings = GetComponent<Settings>();
        // StoreManager is not in the RequireComponent list, so StoreMgr stays null when no
        // StoreManager is attached here.
        storeManager = GetComponent<StoreManager>();
        // GetComponentInChildren checks this object first, then its children, so the
        // OpenFeintManager may also sit on a child object.
        openFeintManager = GetComponentInChildren<OpenFeintManager>();
    }  
}
