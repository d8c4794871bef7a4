/*
 * Generic A* search over IPathNode graphs, using straight-line distance between positions as both
 * the edge cost and the heuristic. Calculate keeps open and closed lists plus g, h and f score
 * dictionaries. Each round it takes the open node with the lowest f score from LowestScore, and on
 * reaching the goal it walks the came_from links back with ReconstructPath. Closest is a separate
 * linear nearest-node scan. Invalid nodes are skipped as neighbours and ignored by Closest.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PathFindHelper
{
	public static bool Invalid<T>( T inNode ) where T : IPathNode<T>
	{
		if(inNode == null || inNode.Invalid )
			return true;
		return false;
	}

	static float Distance<T>(T start, T goal) where T : IPathNode<T>
	{
		// An invalid endpoint yields float.MaxValue instead of reading a position.
		if(Invalid(start) || Invalid(goal))
			return float.MaxValue;
		return Vector3.Distance(start.Position, goal.Position);
	}
 
	static float HeuristicCostEstimate<T>( T start, T goal ) where T : IPathNode<T>
	{
		return Distance(start, goal);
	}
 
	static T LowestScore<T>( List<T> openset, Dictionary<T, float> scores) where T : IPathNode<T>
	{
		int idx = 0;
		float score = float.MaxValue;
		for( int i = 0; i < openset.Count; ++i )
		{
			// Because of <=, ties go to the later entry; Calculate only calls this while openset
			// is non-empty.
			if(scores[openset[i]] <= score)
			{
				idx = i;
				score = scores[openset[i]];
			}
		}
		return openset[idx];
	}
 
	static void ReconstructPath<T>( Dictionary<T, T> came_from , T current_node , ref List<T> result ) where T : IPathNode<T>
	{
		// Recurses back to the start before adding current, so the list runs from start to goal;
		// the start is the one node with no came_from entry.
		if (came_from.ContainsKey(current_node) )
		{
			ReconstructPath(came_from,came_from[current_node], ref result);
			result.Add(current_node);
		}
		else
			result.Add(current_node);
	}

	public static T Closest<T>( List<T> inNodes, Vector3 toPoint ) where T : IPathNode<T>
	{
		int idx = 0;
		float curDist = float.MaxValue;
		for(int i = 0; i < inNodes.Count; i++)
		{
			if(Invalid(inNodes[i]))
				continue;
			var dist = Vector3.Distance(toPoint, inNodes[i].Position);
			// Because of <=, the last of several equally close valid nodes wins.
			if(dist <= curDist)
			{
				curDist = dist;
				idx = i;
			}
		}
		return inNodes[idx];
	}

	public static List<T> Calculate<T>( T start, T goal ) where T : IPathNode<T>
	{
 
		var closedset = new List<T>();
		var openset = new List<T>();
		openset.Add(start);
		var came_from = new Dictionary<T, T>();
 
		var g_score = new Dictionary<T, float>();
		g_score[start] = 0;
 
		var h_score = new Dictionary<T, float>();
		h_score[start] = HeuristicCostEstimate( start, goal );
 
		// f_score, g plus the heuristic, selects the next node.
		var f_score = new Dictionary<T, float>();
		f_score[start] = h_score[start];
 
		while( openset.Count != 0 )
		{
			T current = LowestScore( openset, f_score );
			// The search ends on the first goal taken from openset; the returned path includes
			// both start and goal.
			if( current.Equals( goal ))
			{
				List<T> path = new List<T>();
				ReconstructPath(came_from,  current ,ref path);
				return path;
			}
 
			openset.Remove(current);
			closedset.Add(current);
 
			foreach(var neighbour in current.Connections)
			{
				if( Invalid(neighbour) || closedset.Contains(neighbour) )
					continue;
 
				float tentative_g_score = g_score[current] + Distance( current, neighbour );
				bool tentative_is_better = false;
 
				// A newly seen node is always accepted, while an already open one is accepted only
				// on a cheaper route; for example, g(current)=2 plus an edge of 3 gives 5, which
				// replaces an open neighbour's 6.
				if( !openset.Contains(neighbour) )
				{
					openset.Add(neighbour);
					tentative_is_better = true;
				}
				else if( tentative_g_score < g_score[neighbour] )
				{
					tentative_is_better = true;
				}
 
				if( tentative_is_better )
				{
					came_from[neighbour] = current;
					g_score[neighbour] = tentative_g_score;
					h_score[neighbour] = HeuristicCostEstimate( neighbour, goal );
					f_score[neighbour] = g_score[neighbour] + h_score[neighbour];
				}
			}
		}
 
		// no path found
		return null;
	}
}
