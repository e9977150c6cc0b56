/*
 * Runs a 10 by 10 block-placing board. It builds the grid of background cells and lets the player
 * drag a waiting piece over it with a translucent preview. When a piece is dropped, it commits the
 * piece, clears every full row and column with a rippling hide animation, and adds to the score.
 * Touches from the input manager arrive in touchBegan, touchMoved and touchEnd; a successful drop
 * runs finishFillMoveAnim, then checkMatchRowCol, then (at once or after the clear)
 * checkChooseTileCanMatch and checkLoseGame, which either saves the board or plays game over.
 * Cells sit in mBackgroundTileArray at index x + 10 * y, and a tile on a cell whose mIsOccupied is
 * false is only a preview. mIsOnAnimation is raised around the board build, drops, clears and game
 * over, and makes all three touch handlers ignore input.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using System.Collections.Generic;

public class VALVONIXBoardManager : VALVONIXSingletonClass<VALVONIXBoardManager>,IEnableTouch
{
    /// <summary>
    /// All 100 cells, added row by row by createBoard so the cell at column x, row y sits at index
    /// x + 10 * y; emptied by clearBoard.
    /// </summary>
    public  List<VALVONIXBackgroundTile> mBackgroundTileArray = new List<VALVONIXBackgroundTile>();
    /// <summary>
    /// Last touch position: set on touch begin and moved forward after each move, so touchMoved
    /// works in per-event steps.
    /// </summary>
    private Vector2 mTouchBegan;
    private Vector2 mTouchMoved;
    private Vector2 mTouchUp;
	private Vector2 mDeltaMove;

    /// <summary>
    /// Width of one cell in world units: a tenth of the world screen width, so ten cells span the
    /// screen.
    /// </summary>
    private float mTileSizeByScreen;

    public LayerMask mTileLayerMask;
    public LayerMask mChooseTileLayerMask;
	/// <summary>
	/// Piece being dragged, or null when nothing is held; set in touchBegan and cleared when its
	/// drop or return tween finishes.
	/// </summary>
	public VALVONIXChooseTile mCurrentChooseTile;
	/// <summary>
	/// Free cell the piece's anchor is currently snapped to; a new preview is built only when this
	/// changes.
	/// </summary>
	public VALVONIXBackgroundTile mTempBackgroundTile;
	/// <summary>
	/// Cells the held piece would fill, as returned by checkReplace and later committed by
	/// checkMatchRowCol; it is null after a failed fit, so callers check before use.
	/// </summary>
	public List<VALVONIXBackgroundTile> mPredictArray = new List<VALVONIXBackgroundTile>();
    public VALVONIXTile mTilePrefabs;
    public VALVONIXBackgroundTile mBackgroundTilePrefabs;
    public eEditType mEditType;
    /// <summary>
    /// While true, every touch handler returns at once.
    /// </summary>
    public bool mIsOnAnimation;
    private Sequence mCallBonusTimeEnd;
    //-----------------------------------------------------------

    public override void Awake()
    {
        base.Awake();

        // Handlers are attached in Awake, which Unity runs before Start builds the board.
        VALVONIXInputManager.Instance.mTouchBeganEvent += touchBegan;
        VALVONIXInputManager.Instance.mTouchMoveEvent += touchMoved;
        VALVONIXInputManager.Instance.mTouchEndEvent += touchEnd;
    }

    void Start()
    {
        startGame();
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void createBoard()
    {
        // With a world width of 10 units each cell is 1 unit wide.
        mTileSizeByScreen = VALVONIXUtil.getWorldScreen().x / 10;
        int delay = 0;
        GameObject parentObj = new GameObject("Board");
        mIsOnAnimation = true;
        // The outer loop is the row (i, y) and the inner loop the column (j, x), so each Add lands
        // at index j + 10 * i.
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                int randomType = UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(eTileType)).Length);
                VALVONIXBackgroundTile backgroundTile = mBackgroundTilePrefabs.intancePool<VALVONIXBackgroundTile>();
                backgroundTile.mIsOccupied = false;
                backgroundTile.name = "tile row = " + j + "tile col = " + i;
                // X centres the ten columns on zero: with a size of 1, column 0 sits at -4.5 and
                // column 9 at 4.5; each cell starts at the top of the screen and drops into place.
                backgroundTile.transform.position = new Vector2(mTileSizeByScreen * 0.5f + j * mTileSizeByScreen - mTileSizeByScreen * 0.5f * 10, VALVONIXUtil.getWorldScreen().y);
                Vector3 endPos = new Vector2(mTileSizeByScreen * 0.5f + j * mTileSizeByScreen - mTileSizeByScreen * 0.5f * 10, mTileSizeByScreen * 0.5f + i * mTileSizeByScreen - 2.5f);
                // Duration grows with the running count, from 0 for the first cell to 0.99 s for
                // the hundredth, so the grid fills in a cascade.
                backgroundTile.transform.DOMove(endPos, 0.01f * delay);
				backgroundTile.mNode = new VALVONIXNode(j, i, endPos);
                mBackgroundTileArray.Add(backgroundTile);
                backgroundTile.transform.SetParent(parentObj.transform, false);
                delay++;
            }
        }

        // Waits 100 * 0.01 = 1 s, the length of the slowest drop tween, before play opens.
        StartCoroutine("finishCreateBoard", delay * 0.01f);
    }

    IEnumerator finishCreateBoard(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Play opens only after the cascade: input is unlocked, the first pieces are spawned,
        // saved cells are loaded onto the fresh grid and the score is shown.
        VALVONIXGameManager.mGIsOnGamePlay = true;
        mIsOnAnimation = false;
        VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.createRandomBlock();
		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.loadBoardData();
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updateScoreEvent(VALVONIXGameManager.mGPlayerScore);
        print("finish create board");
    }

    /// <summary>
    /// Hands out a pooled tile from mTilePrefabs.
    /// </summary>
    public VALVONIXTile createTilePrefabs()
    {
        return mTilePrefabs.intancePool<VALVONIXTile>();
    }

    /// <summary>
    /// Resets the score to 0 and publishes it with the best score before building the board.
    /// </summary>
    public void startGame()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playGameBackgroundMusic();
        VALVONIXGameManager.mGPlayerScore = 0;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updateInstantScoreEvent(VALVONIXGameManager.mGPlayerScore);
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updateHighScoreEvent(VALVONIXGameManager.mGPlayerBestScore);
        createBoard();
    }

    /// <summary>
    /// Locks input, plays the lose animation on every cell that holds a tile, and shows the game
    /// over screen after a 1 s DOTween delay.
    /// </summary>
    public void playGameOverDelayAnim()
    {
        mIsOnAnimation = true;
        for (int i = 0; i < mBackgroundTileArray.Count; i++)
        {
            VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[i];
            if (backgroundTile.mTile)
            {
                backgroundTile.mTile.loseAnim();
            }
        }
        Sequence seq = DOTween.Sequence();
        seq.SetDelay(1);
        seq.AppendCallback(() =>
        {
            gameOverAnimDelayFinish();
        });
    }

    private void gameOverAnimDelayFinish()
    {
        mIsOnAnimation = false;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showGameOver();
    }

    public void newGame()
    {
        // clearBoard runs first so the pooled cells are returned before createBoard draws 100 new
        // ones.
        clearBoard();
        startGame();
    }

    public void touchBegan(Vector2 pos)
    {
        if (mIsOnAnimation)
        {
            return;
        }
		// The null check is needed because touchMoved can leave mPredictArray as the null that
		// checkReplace returns.
		if (mPredictArray != null)
		{
			mPredictArray.Clear();
		}
		// Any snap left from an earlier drag is forgotten, so a fresh drag starts unsnapped.
		if (mCurrentChooseTile && mCurrentChooseTile.mTempLastTile)
		{
			mCurrentChooseTile.mTempLastTile = null;
		}
		mTouchBegan = pos;
		
        // Edit mode only: each free cell under the touch is filled with a red tile at once and
        // recorded in mPredictArray.
        if (mEditType == eEditType.eEditTypeAddTile)
        {
            // A zero-length ray with a zero direction acts as a point test at the touch position.
            RaycastHit2D[] hit2D = Physics2D.RaycastAll(new Vector2(pos.x, pos.y), Vector2.zero, 0, mTileLayerMask);
            for (int i = 0; i < hit2D.Length; i++)
            {
                RaycastHit2D ray = hit2D[i];
                if (ray.collider != null)
                {
                    if (ray.collider.tag == "Tile")
                    {
                        if (!VALVONIXInputManager.gIsGetTarget)
                        {
                            VALVONIXBackgroundTile backgroundTile = ray.collider.gameObject.GetComponent<VALVONIXBackgroundTile>();
                            if (!backgroundTile.mIsOccupied)
                            {
                                VALVONIXTile tile = mTilePrefabs.intancePool<VALVONIXTile>();
                                tile.updateImage(eTileType.eTileTypeRed);
                                tile.transform.localScale = Vector3.one;
                                tile.mView.transform.localScale = Vector3.one;
                                tile.transform.position = backgroundTile.transform.position;
                                backgroundTile.mIsOccupied = true;
                                backgroundTile.mTile = tile;
                                mPredictArray.Add(backgroundTile);
                            }
                        }
                    }
                }
            }
        }

        // Picks up a waiting piece only when none is held; the piece is lifted 2 units, shrunk to
        // 0.8 scale, and its blocks spread out.
        if (mCurrentChooseTile == null)
        {
            RaycastHit2D[] hit2D = Physics2D.RaycastAll(new Vector2(pos.x, pos.y), Vector2.zero, 0, mChooseTileLayerMask);
            for (int i = 0; i < hit2D.Length; i++)
            {
                RaycastHit2D ray = hit2D[i];
                if (ray.collider != null)
                {
                    if (ray.collider.tag == "ChooseTile")
                    {
                        if (!VALVONIXInputManager.gIsGetTarget)
                        {
                            mCurrentChooseTile = ray.collider.gameObject.GetComponent<VALVONIXChooseTile>();
                            mCurrentChooseTile.transform.DOMove(new Vector2(mCurrentChooseTile.transform.position.x, mCurrentChooseTile.transform.position.y + 2f), 0.1f);
                            mCurrentChooseTile.transform.DOScale(Vector3.one * 0.8f, 0.15f);
                            mCurrentChooseTile.magnifiesAnim();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tests whether the piece fits with its anchor on the given cell. Any covered cell that is
    /// occupied returns false at once, and offsets that fall off the board are not collected, so
    /// the final count check fails. Example: an anchor at x = 8 with a three-long horizontal piece
    /// reaches x = 10, collects 2 of 3 cells and returns false.
    /// </summary>
    public bool isCanReplace(VALVONIXBackgroundTile backgroundTile,VALVONIXChooseTile chooseTile)
    {
        List<VALVONIXBackgroundTile> tempArray = new List<VALVONIXBackgroundTile>();
        for (int i = 0; i < chooseTile.mGroupArray.Count; i++)
        {
            int tempGridX = backgroundTile.mNode.mGridX + chooseTile.mGroupArray[i].x;
            int tempGridY = backgroundTile.mNode.mGridY + chooseTile.mGroupArray[i].y;
            if (tempGridX >= 0 && tempGridX < 10 && tempGridY >= 0 && tempGridY < 10)
            {
                VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[tempGridX + 10 * tempGridY];
                if (tempBackgroundTile.mIsOccupied)
                {
                    return false;
                }
                else
                {
                    tempArray.Add(tempBackgroundTile);
                }
            }
        }
        if (tempArray.Count == chooseTile.mGroupArray.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same fit test as isCanReplace, but it returns the covered cells, or null when the piece is
    /// blocked or overhangs the edge; touchMoved uses the list as the preview.
    /// </summary>
    public List<VALVONIXBackgroundTile> checkReplace(VALVONIXBackgroundTile backgroundTile, VALVONIXChooseTile chooseTile)
    {
        List<VALVONIXBackgroundTile> tempArray = new List<VALVONIXBackgroundTile>();
        for (int i = 0; i < chooseTile.mGroupArray.Count; i++)
        {
            int tempGridX = backgroundTile.mNode.mGridX + chooseTile.mGroupArray[i].x;
            int tempGridY = backgroundTile.mNode.mGridY + chooseTile.mGroupArray[i].y;
            if (tempGridX >= 0 && tempGridX < 10 && tempGridY >= 0 && tempGridY < 10)
            {
                VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[tempGridX + 10 * tempGridY];
                if (tempBackgroundTile.mIsOccupied)
                {
                    return null;
                }
                else
                {
                    tempArray.Add(tempBackgroundTile);
                }
            }
        }
        if (tempArray.Count == chooseTile.mGroupArray.Count)
        {
            return tempArray;
        }
        return null;
    }

    /// <summary>
    /// Drags the held piece by the finger's step and snaps a preview when its anchor is within 0.32
    /// units of a free cell. It removes the preview when the anchor leaves that cell, and in edit
    /// mode it paints red tiles.
    /// </summary>
    public void touchMoved(Vector2 pos)
    {
        if (mIsOnAnimation)
        {
            return;
        }
        mTouchMoved = pos;
		// Because mTouchBegan is advanced at the end of each call, this is the step since the last
		// event: touches at x = 0, 0.1 and 0.3 move the piece by 0.1 and then 0.2.
		mDeltaMove = mTouchMoved - mTouchBegan;
		bool skipCheck = false;
		if (mCurrentChooseTile != null)
		{
			mCurrentChooseTile.transform.position = new Vector2(mCurrentChooseTile.transform.position.x + mDeltaMove.x, mCurrentChooseTile.transform.position.y + mDeltaMove.y);
			for (int i = 0; i < mBackgroundTileArray.Count; i++)
			{
			VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[i];
			// mObjectPosition marks the piece's anchor block, so the snap distance is measured
			// from it rather than from the piece's pivot.
			Vector2 disPos = backgroundTile.transform.position - mCurrentChooseTile.mObjectPosition.position;
			float magnitudeDis = disPos.magnitude;
					if (magnitudeDis < 0.32f)
					{
						if (!backgroundTile.mIsOccupied)
						{
							// Rebuilds only when the anchor reaches a different free cell, so
							// hovering over one cell does not respawn preview tiles.
							if (mTempBackgroundTile != backgroundTile)
							{
								mTempBackgroundTile = backgroundTile;
								// checkReplace only reads mIsOccupied, so old preview tiles still
								// in place do not block the new fit; updateBlock then returns
								// those tiles to the pool and clears mTempLastTile.
								mPredictArray = checkReplace(backgroundTile, mCurrentChooseTile);
								updateBlock();
								if (mPredictArray != null)
								{
									if (mPredictArray.Count > 0)
									{
										// mTempLastTile marks a valid drop; touchEnd places the
										// piece only when it is set.
										mCurrentChooseTile.mTempLastTile = backgroundTile;
										for (int index = 0; index < mPredictArray.Count; index++)
										{
											VALVONIXBackgroundTile tempBackgroundTile = mPredictArray[index];
											VALVONIXTile tile = mTilePrefabs.intancePool<VALVONIXTile>();
											tile.updateImage(mCurrentChooseTile.mTileType);
											tile.transform.localScale = Vector3.one;
											tile.mView.transform.localScale = Vector3.one * 0.95f;
											// Preview tiles are half transparent and slightly
											// smaller; their cells stay unoccupied until
											// checkMatchRowCol commits them.
											tile.mSpriterenderer.color = new Color(1, 1, 1, 0.5f);
											tempBackgroundTile.mTile = tile;
											tile.transform.position = tempBackgroundTile.transform.position;
										}
									}
									else
									{	
										// An empty list can only come from a piece with no
										// offsets, because checkReplace returns a list exactly as
										// long as mGroupArray.
										updateBlock();
										return;
									}
								}
							}
						}
					}
				}
				}
		// Once the anchor is more than 0.32 units from the snapped cell, the preview is removed
		// and the drop target forgotten.
		if (mTempBackgroundTile != null && !skipCheck && mCurrentChooseTile != null)
		{
			skipCheck = true;
			Vector2 disPos = mTempBackgroundTile.transform.position - mCurrentChooseTile.mObjectPosition.position;
			float magnitudeDis = disPos.magnitude;
			if (magnitudeDis > 0.32f)
			{
				updateBlock();
				mTempBackgroundTile = null;
				if (mPredictArray != null)
				{
					mPredictArray.Clear();
				}
			}
		}
        if (mEditType == eEditType.eEditTypeAddTile)
        {
            RaycastHit2D[] hit2D = Physics2D.RaycastAll(new Vector2(pos.x, pos.y), Vector2.zero, 0, mTileLayerMask);
            for (int i = 0; i < hit2D.Length; i++)
            {
                RaycastHit2D ray = hit2D[i];
                if (ray.collider != null)
                {
                    if (ray.collider.tag == "Tile")
                    {
                        if (!VALVONIXInputManager.gIsGetTarget)
                        {
                            VALVONIXBackgroundTile backgroundTile = ray.collider.gameObject.GetComponent<VALVONIXBackgroundTile>();
                            if (!backgroundTile.mIsOccupied)
                            {
                                VALVONIXTile tile = mTilePrefabs.intancePool<VALVONIXTile>();
                                tile.updateImage(eTileType.eTileTypeRed);
                                tile.transform.localScale = Vector3.one;
                                tile.mView.transform.localScale = Vector3.one;
                                tile.transform.position = backgroundTile.transform.position;
                                backgroundTile.mIsOccupied = true;
                                backgroundTile.mTile = tile;
								if (mPredictArray != null)
								{
                                	mPredictArray.Add(backgroundTile);
								}
                            }
                        }
                    }
                }
            }
        }
        // Advances the reference point so the next delta is incremental.
        mTouchBegan = mTouchMoved;
    }

    /// <summary>
    /// Releases the held piece: with a snapped cell it flies onto the board and is placed,
    /// otherwise it shrinks back to its tray slot; input stays locked until either tween completes.
    /// </summary>
    public void touchEnd(Vector2 pos)
    {
        if (mIsOnAnimation)
        {
            return;
        }
        mTouchUp = pos;
        if (mCurrentChooseTile != null)
        {
            mIsOnAnimation = true;
            if (mCurrentChooseTile.mTempLastTile != null)
            {
                // The piece leaves the spawn manager's waiting list before checkChooseTileEmpty
                // runs on that list.
                VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.mChooseArray.Remove(mCurrentChooseTile);
                VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.checkChooseTileEmpty();
                // Shifts the piece by the gap between its anchor and the snapped cell so the
                // anchor lands exactly on the cell: a piece at (1, 1) with its anchor at (1.1,
                // 0.9) and the cell at (1.2, 1) ends at (1.1, 1.1).
                Vector2 tempEndPos = new Vector2(mCurrentChooseTile.transform.position.x + (mCurrentChooseTile.mTempLastTile.transform.position.x - mCurrentChooseTile.mObjectPosition.position.x), mCurrentChooseTile.transform.position.y + (mCurrentChooseTile.mTempLastTile.transform.position.y - mCurrentChooseTile.mObjectPosition.position.y));
                Sequence seq = DOTween.Sequence();
                seq.Append(mCurrentChooseTile.transform.DOScale(Vector3.one, 0.15f));
                seq.Join(mCurrentChooseTile.transform.DOMove(tempEndPos, 0.15f)).OnComplete(() =>
                {
                    finishFillMoveAnim();
                });
            }
            else
            {
				Sequence seq = DOTween.Sequence();
                // Returns to 0.4 scale at mOriginalChoosePos.
                seq.Append(mCurrentChooseTile.transform.DOScale(Vector3.one * 0.4f, 0.15f));
                seq.Join(mCurrentChooseTile.transform.DOMove(mCurrentChooseTile.mOriginalChoosePos, 0.15f)).OnComplete(() =>
                {
                    finishReturnToOriginalAnim();
                });
            }
            // Runs in both branches, pulling the spread blocks back to their rest offsets.
            mCurrentChooseTile.dispatchAnim();
        }
    }
	
	/// <summary>
	/// Unlocks input and drops the held piece after a failed drop; nothing on the board changes.
	/// </summary>
	public void finishReturnToOriginalAnim()
	{
		mIsOnAnimation = false;
        mCurrentChooseTile.mTempLastTile = null;
        mCurrentChooseTile = null;
	}
	
	/// <summary>
	/// Finishes a drop: the piece object goes back to the pool, then checkMatchRowCol turns the
	/// preview tiles in mPredictArray into placed ones, so mPredictArray must still hold them here.
	/// </summary>
	public void finishFillMoveAnim()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playPutBlockSound();
		 // Input is unlocked before the match check, which locks it again if lines are cleared.
		 mIsOnAnimation = false;
		VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.removeChooseTile(mCurrentChooseTile);        
		mCurrentChooseTile.returnToPool();
		mCurrentChooseTile = null;
		checkMatchRowCol();
	}

    /// <summary>
    /// Returns every tile sitting on a free cell to the pool; placed tiles are on occupied cells
    /// and stay. It dereferences mCurrentChooseTile, so it needs a held piece.
    /// </summary>
    public void updateBlock()
    {	
        for (int i = 0; i < mBackgroundTileArray.Count; i++)
        {
            VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[i];
            if (backgroundTile.mTile != null)
            {
                if (backgroundTile.mIsOccupied)
                {

                }
                else
                {  
					backgroundTile.mTile.returnToPool();
                    backgroundTile.mTile = null;
                }
            }
        }
		mCurrentChooseTile.mTempLastTile = null;
    }

	/// <summary>
	/// Returns the column index when all ten cells of that column are occupied, reading rows 0 to 9
	/// at index col + 10 * i, or -1 at the first free cell.
	/// </summary>
	public int checkDeleteCol(VALVONIXBackgroundTile backgroundTile)
	{
		int  col = backgroundTile.mNode.mGridX;
		for (int i = 0; i < 10; i++)
		{
			backgroundTile = mBackgroundTileArray[col + 10 * i];
			if (!backgroundTile.mIsOccupied)
			{
				return -1;
			}
		}
		return backgroundTile.mNode.mGridX;
	}
	
	/// <summary>
	/// Row counterpart of checkDeleteCol: returns the row index if all ten cells at i + 10 * row
	/// are occupied, else -1.
	/// </summary>
	public int checkDeleteRow(VALVONIXBackgroundTile backgroundTile)
	{
		int row = backgroundTile.mNode.mGridY;
		for (int i = 0; i < 10; i++)
		{
			backgroundTile = mBackgroundTileArray[i + 10 * row];
			if (!backgroundTile.mIsOccupied)
			{
				return -1;
			}
		}
		return backgroundTile.mNode.mGridY;
	}

    /// <summary>
    /// For each waiting piece, scans free cells until one fits. A fit sets mIsNoMatch to true,
    /// shows the piece at full opacity and stops the scan. Each non-fitting free cell before it
    /// sets the flag to false and dims the piece. With no free cells at all, the flag keeps its old
    /// value.
    /// </summary>
    public void checkChooseTileCanMatch()
    {
        for (int i = 0; i < VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.mChooseArray.Count; i++)
        {
            VALVONIXChooseTile chooseTile = VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.instance.mChooseArray[i];
            for (int index = 0; index < mBackgroundTileArray.Count; index++)
            {
                VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[index];
                if (!backgroundTile.mIsOccupied)
                {
                    if (isCanReplace(backgroundTile, chooseTile))
                    {
                        chooseTile.mIsNoMatch = true;
                        chooseTile.match();
                        break;
                    }
                    else
                    {
                        chooseTile.mIsNoMatch = false;                  
                        chooseTile.noMatch();
                    }
                }
            }
        }
        checkLoseGame();
    }

	/// <summary>
	/// Ends the game only when pieces are waiting and none has mIsNoMatch set; otherwise it saves
	/// the board. Example: flags false, false, true reach the third piece, break with gameOver
	/// false, and save. An empty list neither saves nor ends the game.
	/// </summary>
	public void checkLoseGame()
	{
		if (VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.mChooseArray.Count > 0)
		{
			bool gameOver = false;
			for (int i = 0; i < VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.mChooseArray.Count; i++)
			{
				VALVONIXChooseTile chooseTile = VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.instance.mChooseArray[i];
				if (chooseTile.mIsNoMatch)
				{
					gameOver = false;
					break;
				}
				else
				{
					gameOver = true;
				}
			}
			if (gameOver)
			{
				playGameOverDelayAnim();
			}
			else
			{
				VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveBoardData();
			}
		}	
	}
	
	/// <summary>
	/// Keeps the first value stored for a cell. Because rows are added first, a cell in both a
	/// cleared row and a cleared column keeps the row's delay.
	/// </summary>
	private void addDictFuct(Dictionary<VALVONIXBackgroundTile, int> tempDict, VALVONIXBackgroundTile key, int index)
	{
		if (!tempDict.ContainsKey(key))
		{
			tempDict.Add(key, index);
		}
	}
	
	/// <summary>
	/// Commits the placed preview and scores it, then finds every full row and column it touches
	/// and plays a clear that ripples outward from the placed cells.
	/// </summary>
	public void checkMatchRowCol()
	{
		Dictionary<VALVONIXBackgroundTile, int> tempDict = new Dictionary<VALVONIXBackgroundTile, int> ();
		List < int > rowArray = new List<int>();
		List < int > colArray = new List<int>();
		// One point per placed cell: a three-cell line adds 3.
		VALVONIXGameManager.mGPlayerScore += mPredictArray.Count;
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameplayPanelUI.updateScoreText(VALVONIXGameManager.mGPlayerScore);
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.compareCurrentScore();
		for (int i = 0; i < mPredictArray.Count; i++)
		{
			VALVONIXBackgroundTile tempBackgroundTile = mPredictArray[i];
			// Commits the preview: the cell becomes occupied and its tile fully opaque, so the
			// full-line checks below count it.
			tempBackgroundTile.mIsOccupied = true;
			tempBackgroundTile.mTile.mSpriterenderer.color = new Color(1, 1, 1, 1);
			int index = checkDeleteRow(tempBackgroundTile);
			if (index > -1)
			{
				if (!rowArray.Contains(index))
				{
					rowArray.Add(index);
				}
			}
			int index2 = checkDeleteCol(tempBackgroundTile);
			if (index2 > -1)
			{
				if (!colArray.Contains(index2))
				{
					colArray.Add(index2);
				}
			}
		}
		List<VALVONIXBackgroundTile> tempTileArray = new List<VALVONIXBackgroundTile>();
		// Each row here was found through a placed cell, so both searches below stop inside the
		// row.
		for (int i = 0; i < rowArray.Count; i++)
		{
			for (int index = 0; index < 10; index++)
			{
				VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[index + 10 * rowArray[i]];
				// Cells are freed now while their tiles stay until the hide ends; all full lines
				// were found earlier, so freeing rows before columns changes no result.
				tempBackgroundTile.mIsOccupied = false;
			}
			VALVONIXBackgroundTile firstTile = null;
			bool firstTileFound = false;
			int firstTileIndex = 0;
            while (!firstTileFound)
            {
                firstTile = mBackgroundTileArray[firstTileIndex + 10 * rowArray[i]];
                if (mPredictArray.Contains(firstTile))
                {
					firstTileFound = true;
                }
				firstTileIndex++;
            }
			VALVONIXBackgroundTile lastTile = null;
			bool lastTileFound = false;
			int lastTileIndex  = 9;
			while(!lastTileFound)
			{
                lastTile = mBackgroundTileArray[lastTileIndex + 10 * rowArray[i]];
                if (mPredictArray.Contains(lastTile))
                {
                    lastTileFound = true;
                }
				lastTileIndex--;
            }
			// Cells from the leftmost to the rightmost placed cell get delay 0, and each cell
			// outside them gets its distance as delay. Example: placed cells at x = 3 to 5 give 0
			// for x = 3 to 5, 1 for x = 2 and 6, 3 for x = 0 and 4 for x = 9.
			int tempCheckCount = lastTile.mNode.mGridX - firstTile.mNode.mGridX;
			if (tempCheckCount > 0)
			{
				for (int index = 0; index < tempCheckCount + 1; index++)
				{
					int tempGridX = firstTile.mNode.mGridX + index;
					VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[tempGridX + 10 * rowArray[i]];
					addDictFuct(tempDict, tempBackgroundTile, 0);
				}
			}
			else
			{
				addDictFuct(tempDict, firstTile, 0);
			}
			for (int index = 1; index < 10; index++)
			{
				int tempLeft = firstTile.mNode.mGridX - index;
				int tempRight = lastTile.mNode.mGridX + index;
				if (tempLeft >= 0 && tempLeft < 10)
				{
					VALVONIXBackgroundTile tempBackgroundTileLeft = mBackgroundTileArray[tempLeft + 10 * rowArray[i] ];
					addDictFuct(tempDict, tempBackgroundTileLeft, index);
				}
				if (tempRight >= 0 && tempRight < 10)
				{
					VALVONIXBackgroundTile tempBackgroundTileRight = mBackgroundTileArray[tempRight + 10 * rowArray[i]];
					addDictFuct(tempDict, tempBackgroundTileRight, index);
				}
			}
		}

		// Columns work the same way along y: cells above the topmost and below the bottommost
		// placed cell get their distance as delay.
		for (int i = 0; i < colArray.Count; i++)
		{
			for (int index = 0; index < 10; index++)
			{
				VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[colArray[i] + 10 * index];
				tempBackgroundTile.mIsOccupied = false;
			}
			VALVONIXBackgroundTile firstTile = null;
			bool firstTileFound = false;
			int firstTileIndex = 0;
			while (!firstTileFound)
			{
				firstTile = mBackgroundTileArray[colArray[i] + 10 * firstTileIndex];
				if (mPredictArray.Contains(firstTile))
				{
					firstTileFound = true;
				}
				firstTileIndex++;
			}
			VALVONIXBackgroundTile lastTile = null;
			bool lastTileFound = false;
			int lastTileIndex  = 9;
			while(!lastTileFound)
			{
				lastTile = mBackgroundTileArray[colArray[i] + 10 * lastTileIndex];
				if (mPredictArray.Contains(lastTile))
				{
					lastTileFound = true;
				}
				lastTileIndex--;
			}
			int tempCheckCount = lastTile.mNode.mGridY - firstTile.mNode.mGridY;
			if (tempCheckCount > 0)
			{
				for (int index = 0; index < tempCheckCount + 1; index++)
				{
					int tempGridY = firstTile.mNode.mGridY + index;
					VALVONIXBackgroundTile tempBackgroundTile = mBackgroundTileArray[colArray[i] + 10 * tempGridY];
					addDictFuct(tempDict, tempBackgroundTile, 0);
				}
			}
			else
			{
				addDictFuct(tempDict, firstTile, 0);
			}
			for (int index = 1; index < 10; index++)
			{
				int tempTop = lastTile.mNode.mGridY + index;
				int tempBottom = firstTile.mNode.mGridY - index;
				if (tempTop >= 0 && tempTop < 10)
				{
					VALVONIXBackgroundTile tempBackgroundTileTop = mBackgroundTileArray[colArray[i] + 10 * tempTop];
					addDictFuct(tempDict, tempBackgroundTileTop, index);
				}
				if (tempBottom >= 0 && tempBottom < 10)
				{
					VALVONIXBackgroundTile tempBackgroundTileBottom = mBackgroundTileArray[colArray[i] + 10 * tempBottom];
					addDictFuct(tempDict, tempBackgroundTileBottom, index);
				}
			}
		}

		if (rowArray.Count > 0 || colArray.Count > 0)
		{
			// n cleared lines give totalScore = 10 * n * n and score = ceil(totalScore * 0.1) = n
			// * n; two lines give 40 and 4.
			int deleteArrayCount = rowArray.Count + colArray.Count;
			int totalScore = deleteArrayCount * 10 * deleteArrayCount;
			int score = (int)Mathf.Ceil(totalScore * 0.1f);
			// Input waits for the clear, so no preview is drawn on a cell whose gem is still hiding.
			mIsOnAnimation = true;
			foreach (KeyValuePair < VALVONIXBackgroundTile, int > tileIndex in tempDict)
			{
				// Passes the ripple index and score to the tile's hideView, with hideAnimFinish as
				// the callback.
				tileAnim(tileIndex.Key, tileIndex.Value, score);
			}

            // totalScore is added only after this 1 s delay, when the input lock is also lifted.
            Sequence seq = DOTween.Sequence();
            seq.SetDelay(1);
            seq.AppendCallback(() =>
            {
                finishTileAnim(totalScore);
            });
		}
		else
		{
			// With no clear, the waiting pieces are rechecked at once.
			checkChooseTileCanMatch();
		}
	
	}

    /// <summary>
    /// Ends a clear: unlocks input, adds the line bonus, refreshes the score display and rechecks
    /// the waiting pieces, which may end the game.
    /// </summary>
    private void finishTileAnim(int totalScore)
    {
        mIsOnAnimation = false;
        VALVONIXGameManager.mGPlayerScore += totalScore;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameplayPanelUI.updateScoreText(VALVONIXGameManager.mGPlayerScore);
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.compareCurrentScore();
        checkChooseTileCanMatch();
    }
	
	public  void tileAnim(VALVONIXBackgroundTile backgroundTile, int index, int score)
	{
        if (backgroundTile.mTile)
        {
            backgroundTile.mTile.hideView(index, new VALVONIXTile.hideViewFinish(hideAnimFinish), backgroundTile, score);
        }
    }
	
    /// <summary>
    /// Callback for a finished hide: returns the tile to the pool if the cell still holds one.
    /// </summary>
    public void hideAnimFinish(VALVONIXBackgroundTile backgroundTile)
    {
        if (backgroundTile.mTile)
        {
            backgroundTile.mTile.returnToPool();
            backgroundTile.mTile = null;
        }
    }

    /// <summary>
    /// Empties the board for a new game. It clears spawned pieces and returns every cell and its
    /// tile to the pool with flags reset. It then empties the list so createBoard can fill it
    /// again.
    /// </summary>
    public void clearBoard()
    {
        VALVONIXSingletonClass<VALVONIXBlockSpawnManager>.Instance.clearBlock();
        for (int i = 0; i < mBackgroundTileArray.Count; i++)
        {
            VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[i];
            backgroundTile.returnToPool();
            backgroundTile.mIsOccupied = false;
            backgroundTile.mIsPredict = false;
            if (backgroundTile.mTile)
            {
                backgroundTile.mTile.returnToPool();
                backgroundTile.mTile = null;
            }
        }
        mBackgroundTileArray.Clear(); 
    }
	/// <summary>
	/// Scene-view aid: a white cube marks an occupied cell and a blue cube a free one.
	/// </summary>
	private void OnDrawGizmos() {
        if (mBackgroundTileArray.Count > 0)
        {
            for (int i = 0; i < mBackgroundTileArray.Count; i++)
            {
                VALVONIXBackgroundTile backgroundTile = mBackgroundTileArray[i];
                if (backgroundTile.mIsOccupied)
                {
                    Gizmos.color = Color.white;
                    Gizmos.DrawCube(backgroundTile.transform.position, Vector3.one * 0.3f);
                }
                else
                {
                    Gizmos.color = Color.blue;
                    Gizmos.DrawCube(backgroundTile.transform.position, Vector3.one * 0.3f);
                }
            }
        }
	}
}
