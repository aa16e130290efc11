using System.Collections.Generic;

/// <summary>
/// A path of grid nodes from the start cell to the end cell, both included.
/// </summary>
public class AStarPath
{
    private List<PathNode> _nodes = new List<PathNode>();

    public int size
    {
        get { return _nodes.Count; }
    }

    public PathNode GetNode(int index)
    {
        return _nodes[index];
    }

    public void AddNode(int row, int column)
    {
        _nodes.Add(PathNode.GetPathNode(row, column));
    }

    /// <summary>
    /// Keeps only the first count nodes.
    /// </summary>
    public void Cut(int count)
    {
        _nodes.RemoveRange(count, _nodes.Count - count);
    }
}
