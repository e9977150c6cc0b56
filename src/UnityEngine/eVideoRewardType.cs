/*
 * Declares two reward enums, each starting with a None member at 0, which is its default.
 */
namespace UnityEngine
{
	public enum eVideoRewardType
	{
	    eVideoRewardTypeNone,
	    eVideoRewardWatchFind,
	    eVideoRewardWatchShuffle,
	    eVideoRewardWatchTime,
	    eVideoRewardWatchContinue
	}

	public enum eVideoRewardNonSkipAbleType
	{
	    eVideoRewardNonSkipAbleTypeNone,
	    eVideoRewardNonSkipAbleTypeStar,
	    eVideoRewardNonSkipAbleTypeContinue
	}
}
