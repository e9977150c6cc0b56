/*
 * Drives the puzzle board end to end through VALVONIXTestGame. Each test starts on a fresh save
 * folder, sometimes after saveBoard has written a board and pieces for the game to load. It then
 * plays pointer lines or drop calls and checks cells, waiting pieces, score statics, saved values
 * and console output. Cells are indexed x + 10 * y on a 10 by 10 board, as occupied and drop also
 * index them.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static UnityEngine.eGroupType;

public class VALVONIXBoardTest
{
	[Fact]
	public void startGameBuildsBoardAndPieces()
	{
		using (VALVONIXTestGame game = new VALVONIXTestGame().start())
		{
			Assert.True(VALVONIXSaveManager.instance && VALVONIXGameManager.instance && VALVONIXBoardManager.instance && Object.FindObjectOfType<VALVONIXAdsManager>());
			Assert.Null(GameObject.Find("SingletonOrder"));
			List<VALVONIXBackgroundTile> cells = VALVONIXBoardManager.Instance.mBackgroundTileArray;
			Assert.Equal(100, cells.Count);
			Assert.Equal(cells[23].mNode.mWorldPos, (Vector2)cells[23].transform.position);
			Assert.Equal(3, VALVONIXBlockSpawnManager.Instance.mChooseArray.Count);
			foreach (VALVONIXChooseTile piece in VALVONIXBlockSpawnManager.Instance.mChooseArray)
				Assert.Equal(piece.mOriginalChoosePos, piece.transform.position);
			Assert.Contains("AudioSource plays GameBackground (loop)", game.output);
			Assert.Equal("0", VALVONIXGameManager.Instance.mGameCanvas.mGameplayPanelUI.mHighScoreText.text);
		}
	}

	[Fact]
	public void movePiecePlacesItOrSendsItBack()
	{
		using (VALVONIXTestGame game = new VALVONIXTestGame().start())
		{
			game.pieces(eGroupTypeOne, eGroupTypeFiveHorizontal, eGroupTypeOne);
			VALVONIXChooseTile one = VALVONIXBlockSpawnManager.Instance.mChooseArray[0];
			// These are pixels on the 1080 by 1920 screen that drop also uses; pressing the slot
			// -1 piece grows it to scale 0.8.
			game.play("down 231 51");
			Assert.Equal(0.8f, one.transform.localScale.x, 3);
			// Hovering over cell 33, which is (3, 3), previews the placement at half alpha.
			game.play("move 378 365");
			Assert.Equal(0.5f, VALVONIXBoardManager.Instance.mBackgroundTileArray[33].mTile.mSpriterenderer.color.a);
			game.play("up 378 365");
			Assert.True(game.occupied(3, 3));
			Assert.Equal(1, VALVONIXGameManager.mGPlayerScore);
			Assert.Contains("AudioSource plays PutBlock", game.output);
			Assert.DoesNotContain(one, VALVONIXBlockSpawnManager.Instance.mChooseArray);

			// Hanging over the edge, or onto a gem, a piece goes back to its slot.
			game.drop(0, 7, 0);
			// (3, 3) already holds the cell placed above, so the slot 1 piece goes back and the
			// score stays 1.
			game.drop(1, 3, 3);
			Assert.Equal(2, VALVONIXBlockSpawnManager.Instance.mChooseArray.Count);
			foreach (VALVONIXChooseTile piece in VALVONIXBlockSpawnManager.Instance.mChooseArray)
				Assert.Equal(piece.mOriginalChoosePos, piece.transform.position);
			Assert.False(game.occupied(7, 0));
			Assert.Equal(1, VALVONIXGameManager.mGPlayerScore);
		}
	}

	[Fact]
	public void fullRowAndColumnClearWithSquaredBonus()
	{
		// The rule holds where exactly one of x and y is 0. Row 0 and column 0 are filled except
		// their shared corner, so one cell at (0, 0) completes both lines.
		using (VALVONIXTestGame game = new VALVONIXTestGame().saveBoard((x, y) => (x == 0) != (y == 0), eGroupTypeOne, eGroupTypeOne).start())
		{
			// The next piece, pressed while the lines clear, is not taken.
			game.play("down 231 51", "move 54 41");
			Host.SetPointer(new Vector2(54, 41), false);
			Host.Run(0.3f);
			game.play("down 540 51", "move 594 41", "up 594 41");
			Assert.False(game.occupied(5, 0));
			// Worked out: 1 point for the placed cell plus 2 lines × 10 cells × 2 lines = 40. A
			// single line gives 1 × 10 × 1 = 10, the source of the 11 in
			// hudEasesUpToTheScoreAndKeepsTheBest.
			Assert.Equal(1 + 2 * 10 * 2, VALVONIXGameManager.mGPlayerScore);
			for (int i = 0; i < 10; i++)
				Assert.False(game.occupied(i, 0) || game.occupied(0, i) || VALVONIXBoardManager.Instance.mBackgroundTileArray[i].mTile);
		}
	}

	[Fact]
	public void lastPieceRefillsAndPiecesDimWhileTheyFitNowhere()
	{
		// Rows 0 to 2 lack their last cell, and row 5 its last cell.
		using (VALVONIXTestGame game = new VALVONIXTestGame().saveBoard((x, y) => x < 9 || y > 2 && y != 5, eGroupTypeOne, eGroupTypeThreeVertical, eGroupTypeSquareThree).start())
		{
			VALVONIXChooseTile square = VALVONIXBlockSpawnManager.Instance.mChooseArray[2];
			// Filling (9, 5) clears row 5, but no empty 3 by 3 block exists, so the square dims to
			// half alpha. The vertical piece, now first in the list, fits column 9 and stays
			// opaque.
			game.drop(-1, 9, 5);
			Assert.Equal(0.5f, square.mView[0].color.a);
			Assert.Equal(1f, VALVONIXBlockSpawnManager.Instance.mChooseArray[0].mView[0].color.a);
			// The vertical piece fills (9, 0) to (9, 2) and clears rows 0 to 2, which leaves room
			// for the square again.
			game.drop(0, 9, 0);
			Assert.Equal(1f, square.mView[0].color.a);
			game.drop(1, 0, 0);
			Assert.Equal(3, VALVONIXBlockSpawnManager.Instance.mChooseArray.Count);
		}
	}

	[Fact]
	public void gameOverWhenNoPieceFits()
	{
		// Only (0, 0), (1, 0) and (0, 1) are empty. The single cell takes (0, 0) without
		// completing a line, and neither 3 by 3 square fits, so the game ends.
		using (VALVONIXTestGame game = new VALVONIXTestGame().saveBoard((x, y) => x + y > 1, eGroupTypeOne, eGroupTypeSquareThree, eGroupTypeSquareThree).start())
		{
			game.drop(-1, 0, 0);
			VALVONIXGameOverPanel panel = VALVONIXGameManager.Instance.mGameCanvas.mGameOverPanel;
			Assert.True(panel.gameObject.activeSelf);
			Assert.Equal(Color.gray, VALVONIXBoardManager.Instance.mBackgroundTileArray[99].mTile.mSpriterenderer.color);
			Assert.Equal("1", panel.mScoreText.text);
			Assert.Equal("High Score : 1", panel.mHighScoreText.text);
			// Game over deletes the saved board.
			Assert.False(ES2.Exists("BoardData"));
			Assert.Contains(1L, GooglePlayGames.PlayGamesPlatform.ReportedScores.ConvertAll(s => s.score));
			Assert.Contains("AudioSource stops GameBackground", game.output);
			Assert.Contains("AudioSource plays GameOver", game.output);
		}
	}

	[Fact]
	public void savedGameComesBackAtTheNextStart()
	{
		using (VALVONIXTestGame game = new VALVONIXTestGame().start())
		{
			Assert.Equal(5, VALVONIXGameManager.mGPlayerMoney);
			VALVONIXGameManager.Instance.checkEnoughCurrency();
			game.pieces(eGroupTypeOne, eGroupTypeSquareTwo, eGroupTypeFourVertical);
			game.drop(-1, 4, 0);
			// restart sends OnApplicationQuit and clears statics but keeps the save folder, so the
			// board, the pieces, the scores and the coins must come back from the save.
			game.restart();
			Assert.True(game.occupied(4, 0));
			Assert.Equal(new[] { eGroupTypeSquareTwo, eGroupTypeFourVertical }, VALVONIXBlockSpawnManager.Instance.mChooseArray.ConvertAll(p => p.mGroupType));
			Assert.Equal(1, VALVONIXGameManager.mGPlayerScore);
			Assert.Equal(1, VALVONIXGameManager.mGPlayerBestScore);
			Assert.Equal(4, VALVONIXGameManager.mGPlayerMoney);
		}
	}

	[Fact]
	public void hudEasesUpToTheScoreAndKeepsTheBest()
	{
		// Row 0 is full except (0, 0), so one cell there clears it for 1 + 10 = 11 points.
		using (VALVONIXTestGame game = new VALVONIXTestGame().saveBoard((x, y) => y == 0 && x > 0).start())
		{
			game.pieces(eGroupTypeOne);
			game.drop(-1, 0, 0);
			VALVONIXGameplayPanelUI hud = VALVONIXGameManager.Instance.mGameCanvas.mGameplayPanelUI;
			Assert.Equal("11", hud.mHighScoreText.text);
			Assert.Equal(11, ES2.Load<int>("BestScore"));
			VALVONIXGameManager.mGPlayerScore = 50;
			// The text counts up toward the new score: below 50 after 0.1 seconds, and exactly 50
			// after three more.
			hud.updateScoreText(50);
			Host.Run(0.1f);
			Assert.True(float.Parse(hud.mScoreText.text) < 50);
			Host.Run(3);
			Assert.Equal("50", hud.mScoreText.text);
		}
	}

	[Fact]
	public void coinsAreAddedAndSpentOneAtATime()
	{
		using (VALVONIXTestGame game = new VALVONIXTestGame().start())
		{
			VALVONIXGameManager.Instance.increasePlayerCurrency(2);
			Assert.Equal(7, ES2.Load<int>("PlayerMoney"));
			VALVONIXGameManager.mGPlayerMoney = 1;
			// Each check spends one coin if there is one. 1 becomes 0 and the call returns true;
			// the next call returns false, and the save holds 0.
			Assert.True(VALVONIXGameManager.Instance.checkEnoughCurrency());
			Assert.False(VALVONIXGameManager.Instance.checkEnoughCurrency());
			Assert.Equal(0, ES2.Load<int>("PlayerMoney"));
		}
	}

	[Fact]
	public void poolsArePrewarmedWithTenCopies()
	{
		using (VALVONIXTestGame game = new VALVONIXTestGame().start())
		{
			// mPoolArray is private, so reflection reads the idle copies kept in the tile prefab's
			// pool.
			FieldInfo pool = typeof(VALVONIXObjectPool).GetField("mPoolArray", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Equal(10, ((List<VALVONIXObjectPool>)pool.GetValue(VALVONIXBoardManager.Instance.mTilePrefabs)).Count);
		}
	}
}
