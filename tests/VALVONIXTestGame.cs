using System;
using System.Collections;
using System.IO;
using System.Reflection;
using AppodealAds.Unity.Api;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a fresh save folder, with every static reset, and plays
/// the example's input lines. The console output is kept for the test to read.
/// </summary>
public class VALVONIXTestGame : IDisposable
{
	public StringWriter mOutput = new StringWriter();
	TextWriter mConsole = Console.Out;

	public VALVONIXTestGame()
	{
		Console.SetOut(mOutput);
		resetStatics();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	/// <summary>Builds the scene and runs it until the board has settled.</summary>
	public VALVONIXTestGame start()
	{
		UnityEngine.Random.InitState(1);
		Program.start();
		return this;
	}

	/// <summary>Quits and starts again on the same save folder.</summary>
	public VALVONIXTestGame restart()
	{
		Host.Send("OnApplicationQuit");
		resetStatics();
		return start();
	}

	public void play(params string[] lines)
	{
		foreach (string line in lines) Program.play(line.Split(' '));
	}

	public string output { get { return mOutput.ToString(); } }

	/// <summary>Replaces the waiting pieces with the given ones, in slots -1, 0 and 1.</summary>
	public void pieces(params eGroupType[] groups)
	{
		VALVONIXBlockSpawnManager.Instance.clearBlock();
		for (int i = 0; i < groups.Length; i++)
			VALVONIXBlockSpawnManager.Instance.createBlock(groups[i], eTileType.eTileTypeRed, i - 1);
		Host.Run(0.2f);
	}

	/// <summary>Drags the piece in a slot (-1, 0, 1) so that its anchor cell lands on (x, y).</summary>
	public void drop(int slot, int x, int y)
	{
		VALVONIXChooseTile piece = VALVONIXBlockSpawnManager.Instance.mChooseArray.Find(p => p.mOriginalChoosePos.x * slot > 0 || (slot == 0 && p.mOriginalChoosePos.x == 0));
		Vector3 grab = Camera.main.WorldToViewportPoint(piece.transform.position);
		play("down " + (int)(grab.x * 1080) + " " + (int)(grab.y * 1920));
		Vector3 anchor = Camera.main.WorldToViewportPoint(piece.mObjectPosition.position);
		Vector3 target = Camera.main.WorldToViewportPoint(VALVONIXBoardManager.Instance.mBackgroundTileArray[x + 10 * y].transform.position);
		float dx = (target.x - anchor.x) * 1080, dy = (target.y - anchor.y) * 1920;
		play("move " + (int)(grab.x * 1080 + dx) + " " + (int)(grab.y * 1920 + dy), "up " + (int)(grab.x * 1080 + dx) + " " + (int)(grab.y * 1920 + dy));
	}

	/// <summary>Saves a board for the game to load when it starts: the cells that the rule picks
	/// hold blue gems, and the given pieces wait in slots -1, 0 and 1.</summary>
	public VALVONIXTestGame saveBoard(Func<int, int, bool> filled, params eGroupType[] groups)
	{
		VALVONIXSaveManager.VALVONIXBoardData data = new VALVONIXSaveManager.VALVONIXBoardData();
		for (int i = 0; i < 100; i++)
			if (filled(i % 10, i / 10)) data.mTileArray.AddRange(new[] { i, (int)eTileType.eTileTypeBlue });
		for (int i = 0; i < groups.Length; i++)
			data.mChooseArray.AddRange(new[] { (int)groups[i], (int)eTileType.eTileTypeRed, i - 1 });
		ES2.Save(data, "BoardData");
		return this;
	}

	public bool occupied(int x, int y) { return VALVONIXBoardManager.Instance.mBackgroundTileArray[x + 10 * y].mIsOccupied; }

	/// <summary>Every static of the game and the stand-ins back to its first value: lists emptied,
	/// everything else to its default.</summary>
	static void resetStatics()
	{
		foreach (Type type in typeof(VALVONIXGameManager).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsLiteral || field.IsInitOnly) continue;
				IList list = field.GetValue(null) as IList;
				if (list != null) list.Clear();
				else field.SetValue(null, null);
			}
		}
		Appodeal.reset();
		FB.Reset();
		PlayGamesPlatform.Reset();
		Analytics.Calls.Clear();
		AndroidJavaObject.Calls.Clear();
	}

	public void Dispose()
	{
		Console.SetOut(mConsole);
		Assert.Empty(Host.exceptions);
	}
}
