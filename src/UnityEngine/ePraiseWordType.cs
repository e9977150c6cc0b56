/*
 * Eight praise words, numbered 0 through 7 in the order listed.
 */
namespace UnityEngine
{
	public enum ePraiseWordType
	{	
		ePraiseWordTypeGreat,
		ePraiseWordTypeWellDone,
		ePraiseWordTypeMarvellous,
		ePraiseWordTypeBrilliant,
		ePraiseWordTypeThatsFantastic,
		ePraiseWordTypeClever,
		ePraiseWordTypeBest,
		ePraiseWordTypeGenius
	}
}
