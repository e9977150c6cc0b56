/*
 * Shows panels by type and keeps a list of the panels that have been shown. Awake finds the panel
 * components among the children, including inactive ones, and registers the game over and pause
 * panels by type. showPanel appends the looked-up panel to mStackPanelArray and shows it.
 * checkStack takes entries oldest first, and ClearAllStackAndHidePanel hides them all and
 * re-enables game touch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/*
 * Game Canvas manager
 * Purpose :
 * 1) show/hide panel UI
 */
public class VALVONIXGameCanvas : MonoBehaviour
{
    [HideInInspector]
    public VALVONIXGameEffectUI mGameEffectUI;
    [HideInInspector]
    public VALVONIXGameplayPanelUI mGameplayPanelUI;
    [HideInInspector]
    public VALVONIXGameOverPanel mGameOverPanel;
    [HideInInspector]
    public VALVONIXPausePanelUI mPausePanelUI;

    /// <summary>
    /// Only keys added in Awake resolve; looking up any other panel type throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<eShowPanelType, VALVONIXPanelUI<VALVONIXObjectPool>> mPanelDict = new Dictionary<eShowPanelType, VALVONIXPanelUI<VALVONIXObjectPool>>();
    /// <summary>
    /// Panels in the order they were shown; showing one twice adds it twice.
    /// </summary>
    public List<VALVONIXPanelUI<VALVONIXObjectPool>> mStackPanelArray = new List<VALVONIXPanelUI<VALVONIXObjectPool>>();
	

    public void Awake()
    {
        //get all panel
        mGameEffectUI = GetComponentInChildren<VALVONIXGameEffectUI>(true);
        mGameplayPanelUI = GetComponentInChildren<VALVONIXGameplayPanelUI>(true);
        mGameOverPanel = GetComponentInChildren<VALVONIXGameOverPanel>(true);
        mPanelDict.Add(eShowPanelType.eShowPanelGameOver, mGameOverPanel);
        mPausePanelUI = GetComponentInChildren<VALVONIXPausePanelUI>(true);
        mPanelDict.Add(eShowPanelType.eShowPanelTypePause, mPausePanelUI);
    }

    public void Start()
    {

    }

    public void showContinuePanel()
    {
        showPanel(eShowPanelType.eShowPanelAskContinue);
    }

    public void showNoticePanel(){
        showPanel (eShowPanelType.eShowPanelTypeNotice);
    }

    public void showNotEnoughStarNotice(){
        showPanel (eShowPanelType.eShowPanelTypeNotEnoughStar);
    }

    public void showPausepanel()
    {
        showPanel(eShowPanelType.eShowPanelTypePause);
    }

    public void showGameOver()
    {
        showPanel(eShowPanelType.eShowPanelGameOver);
    }



    public void showDailyLogin()
    {
        showPanel(eShowPanelType.eShowPanelDailyLoginPanel);
    }
		
	/// <summary>
	/// Takes the enum's integer value, with the attribute naming eShowPanelType, so it can be given
	/// an int; the cast does not check that the value is defined.
	/// </summary>
	[EnumActionAttribute(typeof(eShowPanelType))]
    public void showPanel(int panelValue)
    {
        eShowPanelType panelType = (eShowPanelType) panelValue;
        addStack(mPanelDict[panelType]);
		mPanelDict[panelType].show();
    }

    public void showPanel(eShowPanelType panelType)
    {
        addStack(mPanelDict[panelType]);
        mPanelDict[panelType].show();
    }

    public bool checkAnotherPanelExist(){
        if (mStackPanelArray.Count > 0) {
            return true;
        }
        return false;
    }

    public VALVONIXPanelUI<VALVONIXObjectPool> checkStack(){
        if (mStackPanelArray.Count <= 0) {
            return null;
        }

        // Returns inside the first iteration, so the enumerator never advances after Remove
        // changes the list; the oldest entry is removed and returned.
        foreach(VALVONIXPanelUI<VALVONIXObjectPool> panelUI in mStackPanelArray){
            removeStack (panelUI);
            return panelUI;
        }
        return null;
    }

    public void ClearAllStackAndHidePanel(){
        foreach (VALVONIXPanelUI<VALVONIXObjectPool> panelUI in mStackPanelArray) {
            panelUI.hideNormal ();
        }

        mStackPanelArray.Clear ();

        // Game touch is re-enabled once no panel remains on the list.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch = false;
    }

    public void addStack(VALVONIXPanelUI<VALVONIXObjectPool> stackPanel){
        mStackPanelArray.Add (stackPanel);
    }

    public void removeStack(VALVONIXPanelUI<VALVONIXObjectPool> stackPanel){
        // List.Remove drops only the first matching entry.
        mStackPanelArray.Remove (stackPanel);
    }
}
