/*
 * Declares two scroll enums that each number their members from 0 on their own, so equal numbers
 * across them are unrelated.
 */
namespace UnityEngine
{
	public enum ePanelScroolType
	{
		ePanelScroolTypeHorizontalLeft,
		ePanelScroolTypeHorizontalRight,
	    ePanelScroolTypeVerticalTop,
	    ePanelScroolTypeVerticalBottom,
	}

	public enum ePanelScroolListType
	{
		epanelScroolTypeListTop,
	    epanelScroolTypeListBottom,
		ePanelScroolTypeListRight
	}
}
