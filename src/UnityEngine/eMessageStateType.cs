/*
 * Lists seven message-state outcomes, numbered 0 through 6 in the order written.
 */
namespace UnityEngine
{
	public enum eMessageStateType
	{
	    eMessageStateTypeTypeOk,
	    eMessageStateTypeTypeYes,
	    eMessageStateTypeTypeNo,
	    eMessageStateTypeTypeRated,
	    eMessageStateTypeTypeRemind,
	    eMessageStateTypeTypeDeclined,
	    eMessageStateTypeTypeClosed
	}
}
