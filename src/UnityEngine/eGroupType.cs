namespace UnityEngine
{
	/// <summary>
	/// Piece shape, in the order of the spawn manager's prefab array. Corners are named by the
	/// place of their elbow cell.
	/// </summary>
	public enum eGroupType
	{
		eGroupTypeOne,
		eGroupTypeTwoHorizontal,
		eGroupTypeTwoVertical,
		eGroupTypeThreeHorizontal,
		eGroupTypeThreeVertical,
		eGroupTypeFourHorizontal,
		eGroupTypeFourVertical,
		eGroupTypeFiveHorizontal,
		eGroupTypeFiveVertical,
		eGroupTypeSquareTwo,
		eGroupTypeSquareThree,
		eGroupTypeCornerThreeBottomLeft,
		eGroupTypeCornerThreeBottomRight,
		eGroupTypeCornerThreeTopRight,
		eGroupTypeCornerThreeTopLeft,
		eGroupTypeCornerFiveBottomLeft,
		eGroupTypeCornerFiveBottomRight,
		eGroupTypeCornerFiveTopRight,
		eGroupTypeCornerFiveTopLeft
	}
}
