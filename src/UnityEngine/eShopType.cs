/*
 * Eight shop entries numbered 0 to 7, with WatchADS and Buy entries mixed in one sequence.
 */
namespace UnityEngine
{
	public enum eShopType
	{
	    eShopTypeWatchADSTime,
	    eShopTypeWatchADSFind,
	    eShopTypeBUYFind10x,
	    eShopTypeBuyFind30x,
	    eShopTypeWatchADSShuffle,
	    eShopTypeBuyShuffle10x,
	    eShopTypeBuyShuffle30x,
	    eShopTypeRemoveAds
	}
}
