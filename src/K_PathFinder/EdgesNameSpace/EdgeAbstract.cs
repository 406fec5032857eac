using K_PathFinder.NodesNameSpace;

namespace K_PathFinder.EdgesNameSpace {
    /// <summary>
    /// Links two nodes and holds both ends.
    /// </summary>
    public abstract class EdgeAbstract
    {
        public readonly NodeAbstract a;
        public readonly NodeAbstract b;

        protected EdgeAbstract(NodeAbstract a, NodeAbstract b)
        {
            this.a = a;
            this.b = b;
        }
    }
}
