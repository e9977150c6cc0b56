using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pooled object. intancePool is called on a prefab and hands back an idle copy of it, or a new
/// copy; returnToPool gives a copy back to its prefab's pool. Both fields are private, so
/// Instantiate does not copy them: every prefab keeps its own pool.
/// </summary>
public class VALVONIXObjectPool : MonoBehaviour
{
    private List<VALVONIXObjectPool> mPoolArray = new List<VALVONIXObjectPool>();
    private VALVONIXObjectPool mPrefab;

    public T intancePool<T>() where T : VALVONIXObjectPool
    {
        VALVONIXObjectPool poolObject;
        if (mPoolArray.Count > 0)
        {
            poolObject = mPoolArray[mPoolArray.Count - 1];
            mPoolArray.RemoveAt(mPoolArray.Count - 1);
        }
        else
        {
            poolObject = Instantiate(this);
            poolObject.mPrefab = this;
        }
        poolObject.gameObject.SetActive(true);
        return (T)poolObject;
    }

    public void returnToPool()
    {
        gameObject.SetActive(false);
        mPrefab.mPoolArray.Add(this);
    }
}
