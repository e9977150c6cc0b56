using UnityEngine;

public class JFKIAPManager:VALVONIXSingletonClass<JFKIAPManager> {

	/// <summary>
	/// Reward amounts for store purchases.
	/// </summary>
	const int GET_10_FIND = 10;
	const int GET_30_FIND = 30;

	const int GET_10_SHUFFLE = 10;
	const int GET_30_SHUFFLE = 30;

	/// <summary>
	/// Only remove ads has an effect: the game keeps no count of finds or shuffles.
	/// </summary>
	public void SuccessBuyIAP(eIAPStoreType IAPStoreType ){
		if (IAPStoreType == eIAPStoreType.eIAPStoreTypeRemoveAds) {
			VALVONIXGameManager.mGRemoveAds = true;
			VALVONIXAdsManager.Instance.removeAdsEvent ();
		}
	}


}
