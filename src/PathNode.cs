/*
 * Scene node for the pathfinder; its position comes from its transform and its neighbours from the
 * connections list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathNode : MonoBehaviour, IPathNode<PathNode>
{
	public List<PathNode> connections;

	#region IPathNode implementation
	public bool Invalid {
		get {
			// Unity's == treats destroyed objects as null.
			return this == null;
		}
	}
 
	public Vector3 Position {
		get {
			return transform.position;
		}
	}
 
	public List<PathNode> Connections {
		get {
			return connections;
		}
	}
	#endregion
}
