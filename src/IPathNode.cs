/*
 * Contract a graph node exposes so PathFindHelper can search over it.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IPathNode<T>
{
	bool Invalid { get; }
	Vector3 Position { get; }
	List<T> Connections { get; }
}
