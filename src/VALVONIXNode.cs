using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grid cell used for board pathfinding, holding its grid coordinates, world position, path costs
/// and parent link.
/// </summary>
public class VALVONIXNode  {
	public Vector2 mWorldPos;

	// grid cordinate
	public int mGridX;
	public int mGridY;

	// distance between start point and end point
	public int mGCost;
	public int mHCost;
	public bool mIsNotWalkable;

	// distance between start point and this node point
	public float mDst;
	public bool mIsVisited;

	public bool mIsWall;

	// node tile parent
	public VALVONIXNode mParent;

	//path 
	public List<VALVONIXNode> mPathArray = new List<VALVONIXNode>();

	public VALVONIXNode(){
	}
	public VALVONIXNode(int gridX, int gridY, Vector2 worldPos){
		this.mGridX = gridX;
		this.mGridY = gridY;
		this.mWorldPos = worldPos;
	}

	/// <summary>
	/// The A* total cost, the sum of the cost from the start and the heuristic cost to the goal.
	/// </summary>
	public int mFCost{
		get{ 
			return mGCost + mHCost; 
		}
	}

	// Debug Cordinate Of this Node
	public string printPos(string comment = ""){
		Debug.Log (string.Format ("x={0} y={1} comment={2}", mGridX, mGridY, comment));
		return string.Format ("x={0} y={1} comment={2}", mGridX, mGridY, comment);
	}

	public Vector2 getGridPos(){
		return new Vector2 (mGridX, mGridY);
	}

	/// <summary>
	/// The node's index in a list kept row by row, x + 10 * y, as the board keeps its cells.
	/// </summary>
	public int getTileIndex(VALVONIXNode node){
		return node.mGridX + 10 * node.mGridY;
	}

	public VALVONIXTile getTile(List<VALVONIXTile> tileArray){

		VALVONIXTile tile = tileArray[getTileIndex(this)];

		return tile;

	}

}
