/*
 * Neighbour move directions; None is 0 and so is the default value.
 */
namespace UnityEngine
{
	public enum eMoveEmptyNeighbourType
	{
		eMoveEmptyNeighbourTypeNone,
		eMoveEmptyNeighbourTypeUP,
		eMoveEmptyNeighbourTypeDown,
		eMoveEmptyNeighbourTypeRight,
		eMoveEmptyNeighbourTypeLeft
	}
}
