/*
 * Interns grid nodes, so every lookup of the same row and column returns the same PathNode object.
 */
using UnityEngine;
using System.Collections.Generic;


public class PathNode
{
	public int row;
	public int column;
	private static Dictionary<int,PathNode> _pathNodeDictionary=new Dictionary<int, PathNode>();
	public static PathNode GetPathNode(int row,int column){
		PathNode tNode;
		// The key is row*100+column, which is unique only while column stays in 0..99. For
		// example, (1,5) and (0,105) both give 105.
		if(_pathNodeDictionary.ContainsKey(row*100+column)){
			tNode=_pathNodeDictionary[row*100+column];
		}else{
			tNode=new PathNode();
			tNode.row=row;
			tNode.column=column;
			_pathNodeDictionary.Add(row*100+column,tNode);
		}
		return tNode;
	}
}
