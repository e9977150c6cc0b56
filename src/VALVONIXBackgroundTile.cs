
/// <summary>
/// A board cell: whether a gem sits on it, the gem and its grid node.
/// </summary>
public class VALVONIXBackgroundTile : VALVONIXObjectPool
{
    public bool mIsOccupied;
    public bool mIsPredict;
    public VALVONIXTile mTile;
    public VALVONIXNode mNode;
}
