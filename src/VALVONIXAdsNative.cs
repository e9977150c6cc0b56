/*
 * Holds no state and makes no Appodeal calls; it has only a parameterless constructor.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsNative {

	public VALVONIXAdsNative(){
	}
}
