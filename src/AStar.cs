using System.Collections.Generic;

/// <summary>
/// A* search over the map's cells with four neighbours. A unit of sizeX columns and sizeY rows
/// stands on cell (row, column) when every cell of its footprint from there up and right is free.
/// </summary>
public class AStar
{
    private int[,] _cells;

    public AStar(int[,] cells)
    {
        _cells = cells;
    }

    /// <summary>
    /// Empty cells and traps can be walked on.
    /// </summary>
    public static bool isWalkNode(int status)
    {
        return status == (int)CellStatus.Empty || status == (int)CellStatus.Trap;
    }

    /// <summary>
    /// The shortest path, or null when there is none. throughDevices lets the path cross the
    /// player's devices, to find the device in the way.
    /// </summary>
    public AStarPath GetPathBetween(int startRow, int startColumn, int endRow, int endColumn, int sizeX, int sizeY, bool throughDevices = false)
    {
        int rows = _cells.GetLength(0);
        int columns = _cells.GetLength(1);
        if (!IsInside(startRow, startColumn) || !CanStand(endRow, endColumn, sizeX, sizeY, throughDevices))
        {
            return null;
        }
        int start = startRow * columns + startColumn;
        int end = endRow * columns + endColumn;
        int[] cost = new int[rows * columns];
        int[] from = new int[rows * columns];
        for (int i = 0; i < cost.Length; i++)
        {
            cost[i] = int.MaxValue;
        }
        cost[start] = 0;
        from[start] = -1;
        PriorityQueue<int, int> open = new PriorityQueue<int, int>();
        open.Enqueue(start, 0);
        int[] dRow = { -1, 0, 0, 1 };
        int[] dColumn = { 0, -1, 1, 0 };
        while (open.Count > 0)
        {
            int node = open.Dequeue();
            if (node == end)
            {
                break;
            }
            int row = node / columns;
            int column = node % columns;
            for (int k = 0; k < 4; k++)
            {
                int r = row + dRow[k];
                int c = column + dColumn[k];
                if (!CanStand(r, c, sizeX, sizeY, throughDevices))
                {
                    continue;
                }
                int next = r * columns + c;
                if (cost[node] + 1 < cost[next])
                {
                    cost[next] = cost[node] + 1;
                    from[next] = node;
                    open.Enqueue(next, cost[next] + System.Math.Abs(endRow - r) + System.Math.Abs(endColumn - c));
                }
            }
        }
        if (cost[end] == int.MaxValue)
        {
            return null;
        }
        List<int> nodes = new List<int>();
        for (int n = end; n != -1; n = from[n])
        {
            nodes.Add(n);
        }
        AStarPath path = new AStarPath();
        for (int i = nodes.Count - 1; i >= 0; i--)
        {
            path.AddNode(nodes[i] / columns, nodes[i] % columns);
        }
        return path;
    }

    /// <summary>
    /// Whether the footprint standing on (row, column) touches a cell of the player's devices.
    /// </summary>
    public bool TouchesDevice(int row, int column, int sizeX, int sizeY)
    {
        for (int r = row; r < row + sizeY; r++)
        {
            for (int c = column; c < column + sizeX; c++)
            {
                if (IsInside(r, c) && _cells[r, c] == (int)CellStatus.Friend)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool IsInside(int row, int column)
    {
        return row >= 0 && column >= 0 && row < _cells.GetLength(0) && column < _cells.GetLength(1);
    }

    /// <summary>
    /// The cell itself must be on the map; footprint cells beyond the map's edge count as free.
    /// </summary>
    private bool CanStand(int row, int column, int sizeX, int sizeY, bool throughDevices)
    {
        if (!IsInside(row, column))
        {
            return false;
        }
        for (int r = row; r < row + sizeY; r++)
        {
            for (int c = column; c < column + sizeX; c++)
            {
                if (IsInside(r, c) && !isWalkNode(_cells[r, c]) && !(throughDevices && _cells[r, c] == (int)CellStatus.Friend))
                {
                    return false;
                }
            }
        }
        return true;
    }
}
