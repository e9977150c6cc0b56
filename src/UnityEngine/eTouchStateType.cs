/*
 * Touch phases; None is 0, then Began, Moved and End in that order.
 */
namespace UnityEngine
{
	public enum eTouchStateType
	{
	    eTouchStateTypeNone,
	    eTouchStateTypeBegan,
	    eTouchStateTypeMoved,
	    eTouchStateTypeEnd
	}
}
