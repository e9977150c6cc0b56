/*
 * Turns the list set on the object into a lookup by (int)eTileType when the object wakes. Lookups
 * therefore work only after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gem sprite of each colour, keyed by (int)eTileType.
/// </summary>
public class VALVONIXSpriteSwapping : VALVONIXSingletonClass<VALVONIXSpriteSwapping>
{
    [System.Serializable]
    public class VALVONIXSpriteData
    {
        public eTileType type;
        public Sprite image;
    }

    public List<VALVONIXSpriteData> mSpriteList = new List<VALVONIXSpriteData>();
    [HideInInspector]
    public Dictionary<int, VALVONIXSpriteData> mTileDict = new Dictionary<int, VALVONIXSpriteData>();

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < mSpriteList.Count; i++)
        {
            // If two entries share a type, the later one wins. A type missing from the list gets
            // no key.
            mTileDict[(int)mSpriteList[i].type] = mSpriteList[i];
        }
    }
}
