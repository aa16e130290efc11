/*
 * Walks an AStarPath with a cursor. GetNextNode returns the node at the cursor and advances it;
 * IsFirstNode, IsLastNode and NodeInNext report where the cursor stands. isOver is a flag that
 * callers set themselves.
 */
using UnityEngine;

public class PathWrapper
{	
	private AStarPath _path;
	private int _currentIndex;
	private bool _isOver;
	
	public PathWrapper (AStarPath path)
	{
		_path = path;
		_currentIndex = 0;
		_isOver = false;
	}

	public AStarPath path {
		get { return _path;}
	}

	public bool isOver {
		get { return _isOver;}
		set {_isOver=value;}
	}
	
	public bool IsFirstNode ()
	{
		return _currentIndex == 0;
	}

	/// <summary>
	/// Call this only while IsLastNode is false. A 3-node path yields indexes 0, 1 and 2, and the
	/// cursor then stands at 3.
	/// </summary>
	public PathNode GetNextNode ()
	{
		PathNode tNode = _path.GetNode (_currentIndex);
		_currentIndex++;
		return tNode;
	}

	public PathNode lastNode {
		get {
			return _path.GetNode( _path.size-1);
		}
	}
	
	public bool IsLastNode ()
	{
		return _currentIndex == _path.size;
	}
	
	/// <summary>
	/// Looks ahead without advancing, and returns null once the cursor has passed the last node.
	/// </summary>
	public PathNode NodeInNext ()
	{	
		if(_currentIndex == _path.size){
			return null;
		}else{
			return _path.GetNode (_currentIndex);
		}
		
	}
	
}
