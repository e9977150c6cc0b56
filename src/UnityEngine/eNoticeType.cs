/*
 * Notice kinds; None is 0, the value an unset field of this type holds.
 */
namespace UnityEngine
{
	public enum eNoticeType
	{
	    eNoticeTypeNone,
	    eNoticeTypeMainMenuNewGame,
	    eNoticeTypePauseNewGame
	}
}
