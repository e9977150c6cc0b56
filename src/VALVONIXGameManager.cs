/*
 * Holds the game's shared state in static fields (score, best score, money, ad counters, sound and
 * play flags) on a singleton component, plus the touch switches that both input managers read.
 * Awake registers the instance, loads saved data, and finds the canvas and the VALVONIXHandleEvent
 * on the same object. Score and money changes go through compareCurrentScore,
 * increasePlayerCurrency and checkEnoughCurrency, which raise events on that handler and save. On
 * Android, pausing schedules eight local notifications and resuming cancels them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity adds a VALVONIXHandleEvent to this object if it is missing, so the GetComponent call in
/// Awake always finds one.
/// </summary>
[RequireComponent(typeof(VALVONIXHandleEvent))]
public class VALVONIXGameManager : VALVONIXSingletonClass<VALVONIXGameManager>
{
    #region configuration var
    [HideInInspector]
    public VALVONIXGameCanvas mGameCanvas;
    [HideInInspector]
    public VALVONIXHandleEvent mHandleEvent;

    public Vector2 mBaseScreenSize = new Vector2(1080, 1920);
    /// <summary>
    /// Both VALVONIXInputManager and VALVONIXInputUIManager write this flag: they set it on a
    /// button press and clear it on release.
    /// </summary>
    public bool mIsTouchRunning = false;
    /// <summary>
    /// VALVONIXInputManager.Update returns early while this is true, and mDisableUITouch does the
    /// same for VALVONIXInputUIManager.
    /// </summary>
    public bool mDisableGameTouch = false;
    public bool mDisableUITouch = false;
    public static bool gStopFind = false;
    #endregion

    #region Game Variable
    [HideInInspector]
    public event Action mFirstTimeEnterApplicationEvent;
    bool mEnterApp = false;
    #endregion

    #region List

    List<string> myNum = new List<string>();

    #endregion

    #region Game Var Data

    public static int mGPlayerScore;
    public static int mGPlayerBestScore;
    public static int mGPlayerMoney;
    public static bool mGRemoveAds;
    public static bool mGIsShowRateUsOnce;
    public static bool mGIsMusicOn;
    public static bool mGIsSFXOn;
    public static bool mGIsOnGamePlay;
    public static ePowerUpColorType mGPowerUpColorType;

    public static bool mGEnterShowAds;
    public static int mGAdsCount;
    public static int mGAdsCountInGame;

    #endregion

    #region class flow




    public override void Awake()
    {
        base.Awake();   // For getting Instance 
        VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.loadBestScore();
        // For Component Setup
        mGameCanvas = GameObject.Find("GameCanvas").GetComponent<VALVONIXGameCanvas>();
        mHandleEvent = GetComponent<VALVONIXHandleEvent>();


        
        // When the saved money can't be loaded (the call returns false), the player starts with 5.
        if(!VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.loadPlayerMoney())
        {
            mGPlayerMoney = 5;
        }

        mGAdsCountInGame = 2;
        VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.loadAdsCount();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Only a score strictly below the best returns false, and an equal score counts as a new best.
    /// With best 100 and score 100, the high-score event fires and saves again. The method reads
    /// mGPlayerScore rather than any argument, and it runs on every score event raised through
    /// VALVONIXHandleEvent.
    /// </summary>
    public bool compareCurrentScore()
    {
        if(mGPlayerScore < mGPlayerBestScore) return false;
        mGPlayerBestScore = mGPlayerScore;
        mHandleEvent.updateHighScoreEvent(mGPlayerBestScore);
        return true;    
    }

    /// <summary>
    /// Adds with no bounds, so a negative value spends. Listeners are told first, and then the new
    /// total is saved.
    /// </summary>
    public void increasePlayerCurrency(int playerValue)
    {
        mGPlayerMoney += playerValue;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updatePlayerCurrencyEvent();
        VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.savePlayerMoney();
    }

    /// <summary>
    /// Spends exactly one unit and saves if the balance is above zero. At zero or below it changes
    /// nothing and returns false. Unlike increasePlayerCurrency, it raises no currency event.
    /// </summary>
    public bool checkEnoughCurrency()
    {
        if(mGPlayerMoney > 0)
        {
            mGPlayerMoney--;
            VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.savePlayerMoney();
            return true;
        }

        return false;
    }


    #endregion

    #region Called when Application Status changed
    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            Debug.Log("enter App focus");
        }
        else if(focus == false)
        {
            Debug.Log("app out of focus");
        }
    }

    /// <summary>
    /// Ids 0 to 7 are scheduled here and the same ids are cancelled on resume, so a new
    /// notification needs a matching cancelAlarmId call. Each delay is 86400 greater than the one
    /// before, from 86400 up to 691200.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Debug.Log("pause");
           if (Application.platform != RuntimePlatform.Android)
                return;

            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(0, 86400, "Block Puzzle Jewel", "let's have Fun");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(1, 172800, "Block Puzzle Jewel", "Beat Your Friend in leaderboards");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(2, 259200, "Block Puzzle Jewel", "Boring?? Let's playBlock Puzzle");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(3, 345600, "Block Puzzle Jewel", "Reach no.1 in Block Puzzle");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(4, 432000, "Block Puzzle Jewel", "Let's play Block Puzzle");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(5, 518400, "Block Puzzle Jewel", "Beat Your Friend in leaderboards");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(6, 604800, "Block Puzzle Jewel", "Reach no.1 in Block Puzzle");
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.setLocalNotif(7, 691200, "Block Puzzle Jewel", "Boring?? Let's play Block Puzzle");
        }
        else if (pause == false)
        {
            // The first unpause raises mFirstTimeEnterApplicationEvent once on every platform,
            // because it runs before the Android check. Listeners added after that call never
            // receive it.
            if (!mEnterApp)
            {
                mEnterApp = true;
                Debug.Log("first time app init");
                if (null != mFirstTimeEnterApplicationEvent)
                {
                    mFirstTimeEnterApplicationEvent();
                }
            }
            else
            {
                Debug.Log("UNpause");
            }

            if (Application.platform != RuntimePlatform.Android)
                return;
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(0);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(1);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(2);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(3);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(4);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(5);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(6);
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelAlarmId(7);

            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.cancelLocalAllNotif();
        }
    }




    public void OnApplicationQuit()
    {
        Debug.Log("quit app");
    }

    #endregion

}
