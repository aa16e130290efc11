using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A battle map as the zombies see it: spawn spots, cell states and the free cells.
/// </summary>
public class GameMap
{
    public ZombieSpotInfo[] spots;
    public int[,] gridData;
    public List<Vector2> availablePoints;
}
