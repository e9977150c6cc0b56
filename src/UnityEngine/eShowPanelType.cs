/*
 * Declares the panel kinds (twelve, 0 to 11) and the mode kinds (three, 0 to 2) as separate enums.
 */
namespace UnityEngine
{
	public enum eShowPanelType
	{
	    eShowPanelTypePause,
	    eShowPanelTypeMainMenu,
	    eShowPanelTypeModeMenu,
	    eShowPanelTypeDifficultMenu,
	    eShowPanelTypeShopUI,
	    eShowPanelGameOver,
	    eShowPanelHowToPlay,  
	    eShowPanelAskContinue,
	    eShowPanelAskOverWriteSave,
	    eShowPanelDailyLoginPanel,
	    eShowPanelTypeNotice,
	    eShowPanelTypeNotEnoughStar
	}

	/// <summary>
	/// Relax is the first member, so it is 0 and the default.
	/// </summary>
	public enum eModeType
	{
	    eModeTypeRelax,
	    eModeTypeSurvival,
	    eModeTypeChallange
	}
}
