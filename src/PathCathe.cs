/*
 * Keeps static lists of candidate paths keyed by spot index, from which GetRandomPath picks one
 * uniformly.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PathCathe
{
	public static AStarPath path;
	private static Dictionary<int,List<AStarPath>> _cache=new Dictionary<int, List<AStarPath>>();

	/// <summary>
	/// Dictionary.Add throws ArgumentException on a repeated spotIndex, so reset must run before
	/// the cache is refilled.
	/// </summary>
	public static void Add(int spotIndex,List<AStarPath> path){
		_cache.Add(spotIndex,path);
	}

	public static void reset(){
		_cache.Clear();
	}

	/// <summary>
	/// An unknown spotIndex throws KeyNotFoundException; Range's upper bound is exclusive, so any
	/// entry can be picked.
	/// </summary>
	public static AStarPath GetRandomPath(int spotIndex){
		List<AStarPath> tPaths=_cache[spotIndex];
		int index=UnityEngine.Random.Range(0,tPaths.Count);

		return tPaths[index];
	}


}
