/*
 * Builds a GameMap from map cell data and a six-column spot table. Each table row becomes a
 * ZombieSpotInfo in table order, and each zero-valued cell in the first 15 rows and 31 columns is
 * collected as an available point. A separate helper picks a random entry from a fixed wall-point
 * table.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapTool {
	/// <summary>
	/// These constants are the loop bounds in GetAvailablePosition, so the cells array must be at
	/// least 15 by 31 or indexing throws.
	/// </summary>
	public const int MAP_ROW = 15; // 这里从0开始
    public const int MAP_COL = 31;  
	private bool _left;
	private bool _right;
	private bool _down;

    // construct
    public  MapTool() {

    }

    /// <summary>
    /// getRandomWallPoint reads each pair as (x, y).
    /// </summary>
    public static int[,] WALL_POINT_GRID = new int[,]{
        {2, 11},
        {3, 12},
        {3, 13},
        {3, 14},
        {3, 15},
        {3, 16},
        {3, 17},
        {2, 18}
    };

    /// <summary>
    /// GetZombieSpot reads the columns of each row in this order: direction, type, offSetX,
    /// offSetY, rowNum, colNum.
    /// </summary>
    public static int[,] ZOMBIE_SPOT_11 = new int[,]{  
        {3, 1, 0, 261, 10, 0}, // 路口
        {1, 1, 158, 387, 14, 8},
        {1, 1, 550, 387, 14, 22},
        {2, 1, 680, 182, 8, 30}

    };

    public static GameMap InitGameMap(MapData mapdata, int[,] zombieSpots) {

        GameMap map = new GameMap
        {
            spots = GetZombieSpot(zombieSpots),
            gridData = mapdata.cells,
            availablePoints = GetAvailablePosition(mapdata.cells)
        };

        return map;
    }

    public static ZombieSpotInfo[] GetZombieSpot(int[,] zombieSpots) {
        ZombieSpotInfo[] zombieSpotsInfo = new ZombieSpotInfo[zombieSpots.GetLength(0)];
        for (int i = 0; i < zombieSpots.GetLength(0); i++)
        {
            zombieSpotsInfo[i] = new ZombieSpotInfo();
            zombieSpotsInfo[i].zombieDirection = zombieSpots[i, 0];
            zombieSpotsInfo[i].type= zombieSpots[i, 1];
            zombieSpotsInfo[i].offSetX = zombieSpots[i, 2];
            zombieSpotsInfo[i].offSetY = zombieSpots[i, 3];
            zombieSpotsInfo[i].rowNum = zombieSpots[i, 4];
            zombieSpotsInfo[i].colNum = zombieSpots[i, 5];
            // The index records the row position in the table; for example, the third row of
            // ZOMBIE_SPOT_11 gets index 2.
            zombieSpotsInfo[i].index = i;
        }

        return zombieSpotsInfo;
    }

    public static List<Vector2> GetAvailablePosition(int[,] cells)
    {
        List<Vector2> availablePoints = new List<Vector2>();
        for (var i = 0; i < MAP_ROW; ++i)
        {
            for (var j = 0; j < MAP_COL; ++j)
            {
                if (cells[i, j] == 0) {
                    Vector2 v = new Vector2();
                    // x holds the row and y holds the column, so a zero at cells[2, 5] yields (2,
                    // 5).
                    v.x = i;
                    v.y = j;
                    availablePoints.Add(v);
                }
            }
        }

        return availablePoints;
    }

    public static Vector2 getRandomWallPoint() {
        // Random.Range with int arguments excludes the upper bound, so index is always a valid row
        // index 0..count-1. An empty WALL_POINT_GRID would make this index out of range.
        int index = Random.Range(0, WALL_POINT_GRID.GetLength(0));
        return new Vector2(WALL_POINT_GRID[index, 0], WALL_POINT_GRID[index, 1]);
    }


   
	public bool Left { get { return _left; } }
	public bool Right { get { return _right; } }
	public bool Down { get { return _down; } }

}
