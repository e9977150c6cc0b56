/*
 * Five tile colours numbered 0 to 4; with no None member, 0 is Blue.
 */
namespace UnityEngine
{
	public enum eTileType
	{
		eTileTypeBlue,
		eTileTypeGreen,
		eTileTypePurple,
		eTileTypeRed,
		eTileTypeYellow
	}
}
