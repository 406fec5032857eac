namespace K_PathFinder.NodesNameSpace {
    /// <summary>
    /// Base of every node; the library's caller hands its nodes in.
    /// </summary>
    public abstract class NodeAbstract
    {
    }
}
