/*
 * Scene component that forwards nearest-node lookups over its sources list, and path requests
 * between two nodes, to PathFindHelper.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathFind : MonoBehaviour
{
	public List<PathNode> sources;

	public PathNode getClosestNode( Vector3 pos )
	{
		return PathFindHelper.Closest<PathNode>(sources, pos);
	}


	public List<PathNode> getPath( PathNode startNode, PathNode endNode )
	{
		return PathFindHelper.Calculate<PathNode>( startNode, endNode );
	}
}
