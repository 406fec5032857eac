/*
 * Gives a concrete edge type with no members beyond EdgeAbstract.
 */
using K_PathFinder.NodesNameSpace;

namespace K_PathFinder.EdgesNameSpace {
    public class EdgeSimple : EdgeAbstract
    {
        /// <summary>
        /// Passes both nodes unchanged, in order, to the base constructor.
        /// </summary>
        public EdgeSimple(NodeAbstract a, NodeAbstract b) : base(a, b) { }
    }
}
