/*
 * Fills pools at startup: for each pool prefab it takes ten instances, then returns them all so
 * they wait in the pool, and finally destroys its own object.
 */
using UnityEngine;
using System.Collections.Generic;

public class VALVONIXPoolBackUp : MonoBehaviour
{
	public VALVONIXObjectPool[] mObjectPoolArray;
	public List <VALVONIXObjectPool> mPoolArray = new List<VALVONIXObjectPool> ();

	void Start()
	{
		for (int i = 0; i < mObjectPoolArray.Length; i++) {
			for (int j = 0; j < 10; j++) {
				VALVONIXObjectPool poolObject = mObjectPoolArray [i].intancePool<VALVONIXObjectPool> ();
				mPoolArray.Add (poolObject);
			}
		}
		while (mPoolArray.Count > 0) {
			VALVONIXObjectPool poolObject = mPoolArray [0];
			mPoolArray.Remove (poolObject);
			poolObject.returnToPool ();
		}
		Destroy (gameObject);
	}
}
