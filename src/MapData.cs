using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The battle map's grid of cell states (row 0 at the bottom) and the devices placed on it.
/// One per battle: the battle scene clears instance on destroy.
/// </summary>
public class MapData
{
    public const int ROWS = 19;
    public const int COLUMNS = 31;

    private static MapData _instance;
    public static MapData instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MapData();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// Height scale of the screen against the 480-high design size.
    /// </summary>
    public static float scale = 1f;

    /// <summary>
    /// Size of one cell: 28 wide, 32 high times scale.
    /// </summary>
    public static Vector2 size
    {
        get { return new Vector2(28f, 32f * scale); }
    }

    public int[,] cells = new int[ROWS, COLUMNS];
    public List<Obstacle> obstacles = new List<Obstacle>();
    public ZombieEvilMapEditor mapEditor;

    /// <summary>
    /// Bottom-left corner of cell (row, column) in world coordinates.
    /// </summary>
    public static Vector2 IJToXY(int row, int column)
    {
        return new Vector2(size.x * column - 427f, size.y * row - 240f * scale);
    }

    /// <summary>
    /// The cell under a world point, as Vector2(row, column).
    /// </summary>
    public static Vector2 XYToIJ(Vector2 p)
    {
        return new Vector2(Mathf.Floor((p.y + 240f * scale) / size.y), Mathf.Floor((p.x + 427f) / size.x));
    }

    /// <summary>
    /// Copies the level map's cells and keeps the editor for its spawn spots and waves.
    /// </summary>
    public MapData InitialData(ZombieEvilMapEditor editor, float heightScale)
    {
        scale = heightScale;
        mapEditor = editor;
        obstacles.Clear();
        for (int i = 0; i < ROWS; i++)
        {
            for (int j = 0; j < COLUMNS; j++)
            {
                cells[i, j] = editor.cells[i][j];
            }
        }
        return this;
    }

    public List<Obstacle> GetObstacles()
    {
        return obstacles;
    }

    public CellStatus GetCellStatus(int row, int column)
    {
        if (row < 0 || column < 0 || row >= ROWS || column >= COLUMNS)
        {
            return CellStatus.Empty;
        }
        return (CellStatus)cells[row, column];
    }

    /// <summary>
    /// Marks the device's sizeI by sizeJ footprint, centred on the cell under its bottom point,
    /// the same cells ObstacleCreater.CheckCellsAvailable checks; that cell is kept as its i, j.
    /// </summary>
    public void AddObstacle(Obstacle obstacle, CellStatus status)
    {
        Vector2 ij = XYToIJ(obstacle.Position + obstacle.bottomOffset);
        obstacle.i = (int)ij.x;
        obstacle.j = (int)ij.y;
        SetCells(obstacle, (int)status);
        if (!obstacles.Contains(obstacle))
        {
            obstacles.Add(obstacle);
        }
    }

    /// <summary>
    /// Frees the cells the device took when added (it may have moved since) and takes it off the
    /// map.
    /// </summary>
    public void DestoryObstacle(Obstacle obstacle)
    {
        SetCells(obstacle, (int)CellStatus.Empty);
        obstacles.Remove(obstacle);
    }

    private void SetCells(Obstacle obstacle, int value)
    {
        for (int i = 0; i < obstacle.sizeI; i++)
        {
            for (int j = 0; j < obstacle.sizeJ; j++)
            {
                int row = obstacle.i + i - obstacle.sizeI / 2;
                int column = obstacle.j + j - obstacle.sizeJ / 2;
                if (row >= 0 && column >= 0 && row < ROWS && column < COLUMNS)
                {
                    cells[row, column] = value;
                }
            }
        }
    }
}
