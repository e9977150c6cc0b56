/*
 * Keeps a row of up to three pickable tiles at the bottom of the screen. Pooled tiles are spawned
 * into slots -1, 0 and 1, slid in from off-screen with a DOTween move, and tracked in
 * mChooseArray. Callers remove a tile when it is used, and checkChooseTileEmpty refills the row
 * only once the list is empty. clearBlock and resetChooseBlock return every tracked tile to its
 * pool before clearing the list.
 */
using DG.Tweening;
using UnityEngine;

public class VALVONIXBlockSpawnManager : VALVONIXSingletonClass<VALVONIXBlockSpawnManager>
{
	public VALVONIXChooseTile[] mBlockTypePrefabsArray;

	/// <summary>
	/// Tiles currently in the row, in spawn order rather than slot order.
	/// </summary>
	public System.Collections.Generic.List<VALVONIXChooseTile> mChooseArray = new System.Collections.Generic.List<VALVONIXChooseTile>();

	#region Unity lifecycle

	public void Start()
	{
	}

	#endregion

	/// <summary>
	/// Only index -1, 0 and 1 get a start offset; any other index spawns directly on its target.
	/// groupType is cast to an index into the prefab array, so it must stay within that array.
	/// </summary>
	public void createBlock(eGroupType groupType, eTileType tileType, int index)
	{
		VALVONIXChooseTile chooseTile = mBlockTypePrefabsArray[(int)groupType].intancePool<VALVONIXChooseTile>();

		chooseTile.updateTileImage(tileType);

		chooseTile.mTempLastTile = null;

		// Slots are spaced by a fraction of world width: if getWorldScreen().x were 7, slot 1
		// targets x = 2 and starts 5 units to the right, at x = 7.
		Vector2 targetPos = new Vector2((VALVONIXUtil.getWorldScreen().x / 3.5f) * index, -4.2f);

		chooseTile.transform.position = targetPos;

		switch (index)
		{
		case -1:
			chooseTile.transform.position = new Vector2(chooseTile.transform.position.x - 5, chooseTile.transform.position.y);
			break;
		case 0:
			chooseTile.transform.position = new Vector2(chooseTile.transform.position.x, chooseTile.transform.position.y - 5f);
			break;
		case 1:
			chooseTile.transform.position = new Vector2(chooseTile.transform.position.x + 5, chooseTile.transform.position.y);
			break;
		}

		// Moves from the offset start position set above to targetPos in 0.1 seconds.
		chooseTile.transform.DOMove(targetPos, .1f);

		chooseTile.mOriginalChoosePos = targetPos;

		chooseTile.transform.localScale = Vector3.one * .4f;

		mChooseArray.Add(chooseTile);
	}

	public void removeChooseTile(VALVONIXChooseTile chooseTile)
	{
		mChooseArray.Remove(chooseTile);
	}

	public VALVONIXChooseTile getRandomBlockType()
	{
		// Integer Random.Range excludes the max, so this yields 0 to count-1, and the prefab array
		// needs at least one entry per group type.
		int randomNumber = UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(eGroupType)).Length);

		VALVONIXChooseTile randomGroupType = mBlockTypePrefabsArray[randomNumber];

		// Writes the group onto the array element itself, before it is instanced.
		randomGroupType.mGroupType = (eGroupType)randomNumber;

		return randomGroupType;
	}

	public void createRandomBlock()
	{
		//지워준다
		foreach (VALVONIXChooseTile chooseTile in mChooseArray)
		{
			chooseTile.returnToPool();
		}

		mChooseArray.Clear();

		//index 0~2임, index는 -1~1
		for (int i = -1; i < 2; i++)
		{
			VALVONIXChooseTile chooseTile = getRandomBlockType().intancePool<VALVONIXChooseTile>();

			// The cast assumes tile type values run from 0 to count-1.
			chooseTile.updateTileImage((eTileType)UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(eTileType)).Length));

			chooseTile.mTempLastTile = null;

			Vector2 targetPos = new Vector2((VALVONIXUtil.getWorldScreen().x / 3.5f) * i, -4.2f);

			chooseTile.transform.position = targetPos;

			switch (i)
			{
			case -1:
				chooseTile.transform.position = new Vector2(chooseTile.transform.position.x - 5, chooseTile.transform.position.y);
				break;
			case 0:
				chooseTile.transform.position = new Vector2(chooseTile.transform.position.x, chooseTile.transform.position.y - 5f);
				break;
			case 1:
				chooseTile.transform.position = new Vector2(chooseTile.transform.position.x + 5, chooseTile.transform.position.y);
				break;
			}

			chooseTile.transform.DOMove(targetPos, .1f);

			chooseTile.mOriginalChoosePos = targetPos;

			chooseTile.transform.localScale = Vector3.one * .4f;

			mChooseArray.Add(chooseTile);
		}
	}

	public void checkChooseTileEmpty()
	{
		// Refills only after every tile has been removed; a partial row is never topped up.
		if (mChooseArray.Count == 0)
		{
			createRandomBlock();
		}
	}

	public void clearBlock()
	{
		foreach (VALVONIXChooseTile chooseTile in mChooseArray)
		{
			chooseTile.returnToPool();
		}
		mChooseArray.Clear();
	}

	public void resetChooseBlock()
	{
		//지워준다
		foreach (VALVONIXChooseTile chooseTile in mChooseArray)
		{
			chooseTile.returnToPool();
		}

		mChooseArray.Clear();

		// The list was just cleared, so this always spawns a fresh row.
		checkChooseTileEmpty();
	}
}
