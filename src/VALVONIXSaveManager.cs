using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saves and loads the player's data through ES2.
/// </summary>
public class VALVONIXSaveManager : VALVONIXSingletonClass<VALVONIXSaveManager>
{
    /// <summary>
    /// A saved board: the occupied cells as index and colour pairs, the waiting pieces as group,
    /// colour and slot triples, and the score.
    /// </summary>
    [System.Serializable]
    public class VALVONIXBoardData
    {
        public List<int> mTileArray = new List<int>();
        public List<int> mChooseArray = new List<int>();
        public int mScore;
    }

    public void loadBestScore()
    {
        if (ES2.Exists("BestScore"))
            VALVONIXGameManager.mGPlayerBestScore = ES2.Load<int>("BestScore");
    }

    public void saveBestScore()
    {
        ES2.Save<int>(VALVONIXGameManager.mGPlayerBestScore, "BestScore");
    }

    /// <summary>
    /// Returns false when no coins were saved yet.
    /// </summary>
    public bool loadPlayerMoney()
    {
        if (!ES2.Exists("PlayerMoney"))
            return false;
        VALVONIXGameManager.mGPlayerMoney = ES2.Load<int>("PlayerMoney");
        return true;
    }

    public void savePlayerMoney()
    {
        ES2.Save<int>(VALVONIXGameManager.mGPlayerMoney, "PlayerMoney");
    }

    public void loadAdsCount()
    {
        if (ES2.Exists("AdsCount"))
            VALVONIXGameManager.mGAdsCount = ES2.Load<int>("AdsCount");
    }

    public void saveAdsCount()
    {
        ES2.Save<int>(VALVONIXGameManager.mGAdsCount, "AdsCount");
    }

    public void saveBoardData()
    {
        VALVONIXBoardData boardData = new VALVONIXBoardData();
        List<VALVONIXBackgroundTile> backgroundTileArray = VALVONIXBoardManager.Instance.mBackgroundTileArray;
        for (int i = 0; i < backgroundTileArray.Count; i++)
        {
            if (backgroundTileArray[i].mIsOccupied)
            {
                boardData.mTileArray.Add(i);
                boardData.mTileArray.Add((int)backgroundTileArray[i].mTile.mTileType);
            }
        }
        foreach (VALVONIXChooseTile chooseTile in VALVONIXBlockSpawnManager.Instance.mChooseArray)
        {
            boardData.mChooseArray.Add((int)chooseTile.mGroupType);
            boardData.mChooseArray.Add((int)chooseTile.mTileType);
            // The slot, -1, 0 or 1, is the side of the piece's resting place.
            boardData.mChooseArray.Add(System.Math.Sign(chooseTile.mOriginalChoosePos.x));
        }
        boardData.mScore = VALVONIXGameManager.mGPlayerScore;
        ES2.Save<VALVONIXBoardData>(boardData, "BoardData");
    }

    /// <summary>
    /// Puts the saved gems back on their cells, replaces the waiting pieces with the saved ones and
    /// restores the score. Nothing happens when no board was saved.
    /// </summary>
    public void loadBoardData()
    {
        if (!ES2.Exists("BoardData"))
            return;
        VALVONIXBoardData boardData = ES2.Load<VALVONIXBoardData>("BoardData");
        VALVONIXBoardManager board = VALVONIXBoardManager.Instance;
        for (int i = 0; i < boardData.mTileArray.Count; i += 2)
        {
            VALVONIXBackgroundTile backgroundTile = board.mBackgroundTileArray[boardData.mTileArray[i]];
            VALVONIXTile tile = board.createTilePrefabs();
            tile.updateImage((eTileType)boardData.mTileArray[i + 1]);
            tile.transform.position = backgroundTile.transform.position;
            tile.transform.localScale = Vector3.one;
            backgroundTile.mIsOccupied = true;
            backgroundTile.mTile = tile;
        }
        VALVONIXBlockSpawnManager spawn = VALVONIXBlockSpawnManager.Instance;
        spawn.clearBlock();
        for (int i = 0; i < boardData.mChooseArray.Count; i += 3)
        {
            spawn.createBlock((eGroupType)boardData.mChooseArray[i], (eTileType)boardData.mChooseArray[i + 1], boardData.mChooseArray[i + 2]);
        }
        VALVONIXGameManager.mGPlayerScore = boardData.mScore;
        VALVONIXGameManager.Instance.mHandleEvent.updateInstantScoreEvent(boardData.mScore);
    }
}
