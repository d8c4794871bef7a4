/*
 * Checks the path finder over a small hand-built graph of PathNode objects: which node is nearest
 * to a point, and which route is found between two nodes. Node() builds each node with an empty
 * connection list, and the test links them by hand and hands the list to PathFind.sources.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue: every file in the build; the one job of its own, path finding.
public class PathFindTests : GameTest {
    static PathNode Node(float x, float z) {
        PathNode n = (PathNode)Engine.CreateObject("node", typeof(PathNode)).GetComponent(typeof(PathNode));
        n.transform.position = new Vector3(x, 0, z);
        // The list has to exist before the test calls Add on it; the connections are one-way.
        n.connections = new List<PathNode>();
        return n;
    }

    [Fact]
    public void ClosestSkipsDestroyedNodesAndPathFollowsConnections() {
        // a(0,0), b(5,0), c(5,5), d(0,5): a links to b and d, both of which lead to c, and c links
        // back to a, which makes a cycle. lone has no links, and nothing links to it.
        PathNode a = Node(0, 0), b = Node(5, 0), c = Node(5, 5), d = Node(0, 5), gone = Node(1, 1), lone = Node(9, 9);
        a.connections.Add(b); b.connections.Add(c); a.connections.Add(d); d.connections.Add(c); c.connections.Add(a);
        PathFind finder = (PathFind)Engine.CreateObject("finder", typeof(PathFind)).GetComponent(typeof(PathFind));
        finder.sources = new List<PathNode> { a, b, c, d, gone, lone };
        // gone at (1,1) is the node nearest to (1.2,1.2).
        Assert.Same(gone, finder.getClosestNode(new Vector3(1.2f, 0, 1.2f)));
        Object.Destroy(gone.gameObject);
        // Unity destroys the object only at the end of the frame, so the test waits a moment
        // before it asks again. The nearest node must then skip the destroyed entry that is still
        // in sources and pick a, at distance about 1.7.
        Wait(0.02f);
        Assert.Same(a, finder.getClosestNode(new Vector3(1.2f, 0, 1.2f)));

        // With b at (5,0) both routes are 10 long. Moving b to (3,0) makes a→b→c about 3 + 5.39 =
        // 8.39 against 10 for a→d→c, so only one path is the shortest.
        b.transform.position = new Vector3(3, 0, 0);
        Assert.Equal(new[] { a, b, c }, finder.getPath(a, c));
        // No route reaches lone, so the result is null rather than a partial path.
        Assert.Null(finder.getPath(a, lone));
    }
}
