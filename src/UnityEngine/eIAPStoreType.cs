/*
 * Lists five store purchase kinds, numbered 0 to 4 in the order declared.
 */
namespace UnityEngine
{
	public enum eIAPStoreType
	{
	    eIAPStoreTypeFind10x,
	    eIAPStoreTypeFind30x,
	    eIAPStoreTypeShuffle10x,
	    eIAPStoreTypeShuffle30x,
	    eIAPStoreTypeRemoveAds
	}
}
