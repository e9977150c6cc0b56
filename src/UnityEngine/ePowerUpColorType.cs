/*
 * Power-up colours; None is 0, so the colour members run 1 to 5.
 */
namespace UnityEngine
{
	public enum ePowerUpColorType
	{
		ePowerUpColorTypeNone,
		ePowerUpColorTypeBlue,
		ePowerUpColorTypeGreen,
		ePowerUpColorTypePurple,
		ePowerUpColorTypeRed,
		ePowerUpColorTypeYellow
	}
}
