/*
 * Relays score, high-score and currency changes to subscribers and skips any event that has none.
 * Both score raisers first call VALVONIXGameManager.compareCurrentScore, which can call
 * updateHighScoreEvent back. A new best is therefore announced and saved before the score event
 * itself fires.
 */
using System;
using UnityEngine;

public class VALVONIXHandleEvent : MonoBehaviour
{

    #region Event 
    public event Action<int> mUpdateInstantScoreEvent;
    public event Action<int> mUpdateScoreEvent;
    public event Action<int> mUpdateHighScoreEvent;
    public event Action mUpdatePlayerCurrencyEvent;

    public void updatePlayerCurrencyEvent()
    {
        if (null != mUpdatePlayerCurrencyEvent)
        {
            mUpdatePlayerCurrencyEvent();
        }
    }

    public void updateInstantScoreEvent(int score)
    {
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.compareCurrentScore();
        if (null != mUpdateInstantScoreEvent)
        {
            mUpdateInstantScoreEvent(score);
        }
    }

    public void updateScoreEvent(int score)
    {
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.compareCurrentScore();
        if (null != mUpdateScoreEvent)
        {
            mUpdateScoreEvent(score);
        }
    }

    public void updateHighScoreEvent(int highScore)
    {
        if (null != mUpdateHighScoreEvent)
        {
            mUpdateHighScoreEvent(highScore);
        }
        // Saves after notifying, and saves even when there are no listeners.
        VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveBestScore();

    }

    #endregion 

}
