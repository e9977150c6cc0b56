using UnityEngine;

public class JFKIAPManager:VALVONIXSingletonClass<JFKIAPManager> {

	/// <summary>
	/// Reward amounts for store purchases.
	/// </summary>
	const int GET_10_FIND = 10;
	const int GET_30_FIND = 30;

	const int GET_10_SHUFFLE = 10;
	const int GET_30_SHUFFLE = 30;

	public void SuccessBuyIAP(eIAPStoreType IAPStoreType ){

	}


}
