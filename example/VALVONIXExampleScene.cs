/*
 * Builds the whole scene in one pass and wakes it only at the end. Prefabs go under an inactive
 * parent, so they never wake where they sit. Scene roots are made inactive and listed as they are
 * made, and their fields are filled in while they sleep. The last step switches the roots on in
 * the order they were made, so each component wakes with its references already set. Sprites come
 * from a cache keyed by name, so every part that asks for the same name shares one instance.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as the Unity editor would have saved it: the camera, the
/// game canvas with its panels, the scene's managers, and last the loader that makes the save,
/// game, board and ads managers. Prefabs sit under an inactive "Prefabs" object, as assets do.
/// </summary>
public static class VALVONIXExampleScene
{
	/// <summary>
	/// The board manager's mask is built from this as 1 &lt;&lt; 8 = 256, so cells must keep this
	/// layer to be found through that mask.
	/// </summary>
	public const int mTileLayer = 8;
	/// <summary>
	/// Piece prefabs sit on this layer, and the board's second mask is 1 &lt;&lt; 9 = 512.
	/// </summary>
	public const int mChooseTileLayer = 9;
	/// <summary>
	/// Side of one cell in world units. It sizes the cell collider and spaces the children of each
	/// piece, so a piece's cell and a board cell match.
	/// </summary>
	const float CELL = 0.5f;

	/// <summary>
	/// Inactive parent of every prefab. Children keep their own active flag but are inactive in the
	/// hierarchy, so their components do not wake here.
	/// </summary>
	static Transform mPrefabs;
	/// <summary>
	/// Roots waiting for the final activation pass. Each call to build replaces the list.
	/// </summary>
	static List<GameObject> mRoots;

	public static void build()
	{
		// Set before any object exists, so every component that reads the platform while waking
		// sees Android.
		Application.platform = RuntimePlatform.Android;
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0, 0, -10);
		cameraObject.AddComponent<Camera>().orthographicSize = 4.44f;

		mRoots = new List<GameObject>();
		mPrefabs = new GameObject("Prefabs").transform;
		mPrefabs.gameObject.SetActive(false);
		Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
		// The first call for a name makes the sprite and stores it, because the assignment yields
		// the new value. Later calls return that same object, so every piece prefab gets one
		// shared "Blue".
		Func<string, Sprite> sprite = name => sprites.ContainsKey(name) ? sprites[name] : sprites[name] = new Sprite { name = name };

		VALVONIXTile tilePrefab = node("Tile", mPrefabs).AddComponent<VALVONIXTile>();
		// The sprite sits on a child, so scaling the view, as the gem's shrink does, leaves the
		// pooled root's scale alone.
		tilePrefab.mView = node("View", tilePrefab.transform);
		tilePrefab.mSpriterenderer = tilePrefab.mView.AddComponent<SpriteRenderer>();

		GameObject cell = node("BackgroundTile", mPrefabs);
		cell.tag = "Tile";
		cell.layer = mTileLayer;
		cell.AddComponent<SpriteRenderer>().sprite = sprite("Cell");
		// The collider matches one cell, CELL by CELL, so hits on the tile layer map to one cell
		// each.
		cell.AddComponent<BoxCollider2D>().size = new Vector2(CELL, CELL);
		VALVONIXBackgroundTile cellPrefab = cell.AddComponent<VALVONIXBackgroundTile>();

		// RectTransform is passed to the constructor, so the object starts with a RectTransform
		// rather than a Transform that would need replacing.
		VALVONIXScoreUI scorePrefab = node("ScoreText", mPrefabs, typeof(RectTransform)).AddComponent<VALVONIXScoreUI>();
		scorePrefab.mScoreText = scorePrefab.gameObject.AddComponent<TextMeshProUGUI>();
		VALVONIXStarParticle starPrefab = node("StarParticle", mPrefabs).AddComponent<VALVONIXStarParticle>();
		starPrefab.mStarSprite = sprite("Star");

		// Canvas
		GameObject canvas = root("GameCanvas", typeof(RectTransform));
		canvas.tag = "GameCanvas";
		// Screen sizes are ints, so the halves are integer divisions: 1080 by 1920 gives (540,
		// 960), and an odd width such as 1081 also gives 540.
		canvas.transform.position = new Vector2(Screen.width / 2, Screen.height / 2);
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		canvas.AddComponent<VALVONIXGameCanvas>();
		node("GameEffectUI", canvas.transform, typeof(RectTransform)).AddComponent<VALVONIXGameEffectUI>().mScoreTextPool = scorePrefab;
		VALVONIXGameplayPanelUI hud = node("GameplayPanel", canvas.transform, typeof(RectTransform)).AddComponent<VALVONIXGameplayPanelUI>();
		hud.mScoreText = text("ScoreText", hud.transform);
		hud.mHighScoreText = text("HighScoreText", hud.transform);
		VALVONIXGameOverPanel gameOver = node("GameOverPanel", canvas.transform, typeof(RectTransform)).AddComponent<VALVONIXGameOverPanel>();
		gameOver.mPanel = node("Panel", gameOver.transform, typeof(RectTransform));
		gameOver.mScoreText = text("ScoreText", gameOver.mPanel.transform);
		gameOver.mHighScoreText = text("HighScoreText", gameOver.mPanel.transform);
		// Switched off only after its children are set, so the panel starts hidden with its fields
		// already filled.
		gameOver.gameObject.SetActive(false);
		VALVONIXPausePanelUI pause = node("PausePanel", canvas.transform, typeof(RectTransform)).AddComponent<VALVONIXPausePanelUI>();
		pause.mPanel = node("Panel", pause.transform, typeof(RectTransform));
		pause.mMusicButton = node("MusicButton", pause.mPanel.transform, typeof(RectTransform)).AddComponent<VALVONIXSpriteSwapTonggle>();
		pause.mMusicButton.mImage = pause.mMusicButton.gameObject.AddComponent<Image>();
		// The button's image starts on the "on" sprite, matching music, which the sound manager
		// turns on when it wakes.
		pause.mMusicButton.mOnSprite = pause.mMusicButton.mImage.sprite = sprite("MusicOn");
		pause.mMusicButton.mOffSprite = sprite("MusicOff");
		pause.gameObject.SetActive(false);
		GameObject background = node("Background", canvas.transform);
		background.AddComponent<SpriteRenderer>().sprite = sprite("Background");
		background.AddComponent<VALVONIXFitScreen>();
		VALVONIXGameBackgroundUI tray = node("ChooseTileBackgroundUI", canvas.transform).AddComponent<VALVONIXGameBackgroundUI>();
		tray.mChooseTilebackground = node("ChooseTileBackground", tray.transform);
		tray.mChooseTilebackground.AddComponent<SpriteRenderer>().sprite = sprite("ChooseTileBackground");

		// Managers of the scene
		VALVONIXBlockSpawnManager spawn = root("BlockSpawnManager").AddComponent<VALVONIXBlockSpawnManager>();
		// One slot for each eGroupType value, 19 in all. Slot i holds the piece of shape
		// (eGroupType)i, so the enum's order is the array's order.
		spawn.mBlockTypePrefabsArray = new VALVONIXChooseTile[Enum.GetNames(typeof(eGroupType)).Length];
		for (int i = 0; i < spawn.mBlockTypePrefabsArray.Length; i++)
			spawn.mBlockTypePrefabsArray[i] = piece((eGroupType)i, sprite("Blue"));
		VALVONIXSpriteSwapping swapping = root("SpriteSwapping").AddComponent<VALVONIXSpriteSwapping>();
		// One entry for each colour, with the sprite named after the enum value's name. This list
		// is what the sprite manager turns into its lookup when it wakes.
		foreach (eTileType type in Enum.GetValues(typeof(eTileType)))
			swapping.mSpriteList.Add(new VALVONIXSpriteSwapping.VALVONIXSpriteData { type = type, image = sprite(type.ToString()) });
		VALVONIXSoundManager sound = root("SoundManager").AddComponent<VALVONIXSoundManager>();
		// The clips are empty objects that carry only a name.
		sound.mGameBackgroundClip = new AudioClip { name = "GameBackground" };
		sound.mButtonClip1 = new AudioClip { name = "Button1" };
		sound.mPutBlockClip = new AudioClip { name = "PutBlock" };
		sound.mGameOverClip = new AudioClip { name = "GameOver" };
		root("ParticleManager").AddComponent<VALVONIXParticleManager>().mStarParticlePrefabs = starPrefab;
		root("InputManager").AddComponent<VALVONIXInputManager>();
		root("InputUIManager").AddComponent<VALVONIXInputUIManager>();
		// The two pool prefabs, gem and cell, are registered together.
		root("PoolBackUp").AddComponent<VALVONIXPoolBackUp>().mObjectPoolArray = new VALVONIXObjectPool[] { tilePrefab, cellPrefab };
		root("AndroidNativePopupManager").AddComponent<VALVONIXAndroidNativePopupManager>();
		root("GPSManager").AddComponent<JFKGPSManager>();
		root("FacebookManager").AddComponent<VALVONIXFacebookManager>();

		// The loader, with the manager prefabs
		VALVONIXCreateSingletonOrder loader = root("SingletonOrder").AddComponent<VALVONIXCreateSingletonOrder>();
		// The manager prefabs are parked under the inactive Prefabs object, so none of them wakes
		// until a copy is made outside it.
		loader.mSaveManager = node("SaveManager", mPrefabs);
		loader.mSaveManager.AddComponent<VALVONIXSaveManager>();
		loader.mGameManager = node("GameManager", mPrefabs);
		loader.mGameManager.AddComponent<VALVONIXGameManager>();
		loader.mBoardManager = node("BoardManager", mPrefabs);
		VALVONIXBoardManager board = loader.mBoardManager.AddComponent<VALVONIXBoardManager>();
		board.mTilePrefabs = tilePrefab;
		board.mBackgroundTilePrefabs = cellPrefab;
		board.mTileLayerMask = 1 << mTileLayer;
		board.mChooseTileLayerMask = 1 << mChooseTileLayer;
		loader.mAdsManager = node("AdsManager", mPrefabs);
		loader.mAdsManager.AddComponent<VALVONIXAdsManager>();
		// Switched on in creation order, so the loader, made last, wakes after every other root.
		foreach (GameObject go in mRoots) go.SetActive(true);
	}

	/// <summary>A piece prefab: a sprite child per cell of its shape, centred, the (0,0) child
	/// marking the anchor, and a box collider over the whole shape.</summary>
	static VALVONIXChooseTile piece(eGroupType type, Sprite sprite)
	{
		GameObject go = node("Piece " + type, mPrefabs);
		go.tag = "ChooseTile";
		go.layer = mChooseTileLayer;
		VALVONIXChooseTile chooseTile = go.AddComponent<VALVONIXChooseTile>();
		// This fills mGroupArray with the cell offsets of the shape, which the two loops below
		// read.
		chooseTile.setGridArray(type);
		// The bounds start at 0, so the anchor (0,0) is always inside them.
		int minX = 0, maxX = 0, minY = 0, maxY = 0;
		foreach (VALVONIXChooseTile.VALVONIXGroupArray offset in chooseTile.mGroupArray)
		{
			minX = Math.Min(minX, offset.x); maxX = Math.Max(maxX, offset.x);
			minY = Math.Min(minY, offset.y); maxY = Math.Max(maxY, offset.y);
		}
		foreach (VALVONIXChooseTile.VALVONIXGroupArray offset in chooseTile.mGroupArray)
		{
			GameObject child = node("Cell " + offset.x + " " + offset.y, go.transform);
			// Centres the shape on the piece. Offsets x 0..2 centre at 1, giving -0.5, 0 and 0.5.
			// Offsets 0..1 centre at 0.5, because the division is by 2f, giving -0.25 and 0.25.
			child.transform.localPosition = new Vector2((offset.x - (minX + maxX) / 2f) * CELL, (offset.y - (minY + maxY) / 2f) * CELL);
			child.AddComponent<SpriteRenderer>().sprite = sprite;
			// If no offset is (0,0), mObjectPosition stays unset.
			if (offset.x == 0 && offset.y == 0) chooseTile.mObjectPosition = child.transform;
		}
		// For a shape three cells wide, (2 - 0 + 1) * 0.5 = 1.5 units.
		go.AddComponent<BoxCollider2D>().size = new Vector2((maxX - minX + 1) * CELL, (maxY - minY + 1) * CELL);
		return chooseTile;
	}

	static GameObject node(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// Passing false keeps the local values, so each new child starts at its parent's origin.
		go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>A scene root, inactive until the whole scene is set, as a scene is loaded whole
	/// before its objects wake, in order.</summary>
	static GameObject root(string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// Switched off at once, so components added by the caller do not run before the final pass
		// in build.
		go.SetActive(false);
		mRoots.Add(go);
		return go;
	}

	static TextMeshProUGUI text(string name, Transform parent)
	{
		// RectTransform comes first, as the UI text needs.
		return node(name, parent, typeof(RectTransform)).AddComponent<TextMeshProUGUI>();
	}
}
