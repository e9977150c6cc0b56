/*
 * Tests the game's cash formatters, world-to-canvas mapping, screen-fitted layout and board grid
 * nodes. Each scene test starts a VALVONIXTestGame in a using block, so the game is disposed after
 * its assertions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class VALVONIXUtilTest
{
	[Fact]
	public void convertCashSuffixes()
	{
		// Both formatters must agree from a million upward: 1239000 is expected as "1.23 M", and
		// 3001000 as "3 M" with its zero decimals dropped.
		foreach (var convert in new System.Func<double, string>[] { VALVONIXGameUtil.convertCash, VALVONIXGameUtil.convertCash2Digit })
		{
			Assert.Equal("1 M", convert(1e6));
			Assert.Equal("1.23 M", convert(1239000));
			Assert.Equal("3 M", convert(3001000));
			Assert.Equal("2.5 B", convert(2.5e9));
			Assert.Equal("179.77 UC", convert(double.MaxValue));
		}
		// Below a million the two differ: convertCash gives a whole number without a suffix, while
		// convertCash2Digit keeps two decimals.
		Assert.Equal("1000000", VALVONIXGameUtil.convertCash(999999.6));
		Assert.Equal("1234.56", VALVONIXGameUtil.convertCash2Digit(1234.561));
	}

	[Fact]
	public void worldToCanvasPosition()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			RectTransform canvas = (RectTransform)VALVONIXGameManager.Instance.mGameCanvas.transform;
			// The world origin lands at the canvas centre, and the next point is expected at
			// canvas (-540, 960).
			Assert.Equal(Vector2.zero, VALVONIXGameUtil.WorldToCanvasPosition(canvas, Camera.main, Vector3.zero));
			Vector2 corner = VALVONIXGameUtil.WorldToCanvasPosition(canvas, Camera.main, new Vector3(-2.4975f, 4.44f, 0));
			Assert.Equal(-540, corner.x, 2);
			Assert.Equal(960, corner.y, 2);
		}
	}

	[Fact]
	public void screenFitting()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			Vector3 scale = GameObject.Find("Background").transform.localScale;
			Assert.Equal(8.88f, scale.x, 3);
			Assert.Equal(8.88f, scale.y, 3);
			Assert.Equal(-3.7f, GameObject.Find("ChooseTileBackground").transform.position.y, 3);
		}
	}

	[Fact]
	public void gridNodeOfBoardCell()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			VALVONIXBoardManager board = VALVONIXBoardManager.Instance;
			VALVONIXNode node = board.mBackgroundTileArray[43].mNode;
			node.mGCost = 2;
			node.mHCost = 5;
			// F cost is G plus H: 2 + 5 = 7.
			Assert.Equal(7, node.mFCost);
			Assert.Equal(new Vector2(3, 4), node.getGridPos());
			List<VALVONIXTile> tiles = Enumerable.Range(0, 100).Select(i => board.createTilePrefabs()).ToList();
			// Expects the very instance at index 43 of the list, not a copy.
			Assert.Same(tiles[43], node.getTile(tiles));
		}
	}
}
