namespace UnityEngine
{
	/// <summary>
	/// Board edit mode. None (0) is plain play; AddTile drops a red gem on each free cell touched.
	/// </summary>
	public enum eEditType
	{
		eEditTypeNone,
		eEditTypeAddTile
	}
}
