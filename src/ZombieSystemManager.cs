using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The enemy side of one battle: the units on the field, the map and its path finder, the spawn
/// spots and their waves, and the bonus-wave state. Made on first use after the level map is
/// loaded; it goes with the battle scene.
/// </summary>
public class ZombieSystemManager : MonoBehaviour
{
    private static ZombieSystemManager _instance;
    public static ZombieSystemManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("ZombieSystemManager").AddComponent<ZombieSystemManager>();
                _instance.Init();
            }
            return _instance;
        }
    }

    public List<Zombie> zombieList = new List<Zombie>();
    public List<ZombieMissile> zombieMissleList = new List<ZombieMissile>();
    public MapData map;
    public AStar aStar;
    public GameMap gameMap;
    public LevelType levelType;
    public List<SpotWaves> spotWaveList = new List<SpotWaves>();
    /// <summary>
    /// The spots that have been given their waves.
    /// </summary>
    public List<ZombieSpot> zombieSpots = new List<ZombieSpot>();
    /// <summary>
    /// True from the battle's start until StopAllZombies (touches fire only then).
    /// </summary>
    public bool isZombieCreateing
    {
        get { return GameFlag.hasStart && !_isStopped; }
    }
    private bool _isStopped;
    public bool duringRewardWave;
    public bool rewardWaveEnd;
    public float rewardWaveStartTime;

    public int zombieSpotCount
    {
        get { return gameMap.spots.Length; }
    }

    /// <summary>
    /// True once every spot has sent all its groups.
    /// </summary>
    public bool allWavesSent
    {
        get
        {
            if (zombieSpots.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < zombieSpots.Count; i++)
            {
                if (!zombieSpots[i].isOver)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Loads the zombie stats and the wave banners, and reads the level map's spawn spots (a
    /// spot on column 0 sends units right, one on the last column left, any other down) and one
    /// wave list per spot. A task with no bonus-wave spots of its own has it sent from every spot.
    /// </summary>
    private void Init()
    {
        ZombieData.init(false);
        WaveTipsControl.instance.Init();
        map = MapData.instance;
        aStar = new AStar(map.cells);
        levelType = GameGlobal.selectedTask.levelType;
        List<Vector2> positions = new List<Vector2>();
        if (map.mapEditor != null)
        {
            positions = map.mapEditor.ZombieFactoryPosition;
            for (int i = 0; i < map.mapEditor.scriptableZombieRefresh.Count; i++)
            {
                SpotWaves waves = new SpotWaves();
                waves.waves.AddRange(map.mapEditor.scriptableZombieRefresh[i].groups);
                spotWaveList.Add(waves);
            }
        }
        int[,] spots = new int[positions.Count, 6];
        for (int i = 0; i < positions.Count; i++)
        {
            int column = (int)positions[i].y;
            spots[i, 0] = column == 0 ? AStarComponent.DIRECTION_RIGHT : (column == MapData.COLUMNS - 1 ? AStarComponent.DIRECTION_LEFT : AStarComponent.DIRECTION_DOWN);
            spots[i, 4] = (int)positions[i].x;
            spots[i, 5] = column;
        }
        gameMap = MapTool.InitGameMap(map, spots);
        if (!RewardWaveData.rewardWaveDictionnary.ContainsKey(GameGlobal.currentTaskID))
        {
            List<int> all = new List<int>();
            for (int i = 0; i < positions.Count; i++)
            {
                all.Add(i);
            }
            RewardWaveData.rewardWaveDictionnary[GameGlobal.currentTaskID] = all;
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public ZombieSpotInfo GetZombieSpot(int index)
    {
        return gameMap.spots[index];
    }

    /// <summary>
    /// A path that can be walked. When the player's devices block the way, the path goes up to
    /// the first device in the way and the unit is set to attack it.
    /// </summary>
    public AStarPath CheckPath(AStarPath path, int row, int column, Zombie zombie)
    {
        if (path != null && path.size > 0)
        {
            return path;
        }
        Vector2 wallPoint = MapTool.getRandomWallPoint();
        path = aStar.GetPathBetween(row, column, (int)wallPoint.x, (int)wallPoint.y, zombie.sizeX, zombie.sizeY, true);
        if (path == null)
        {
            path = new AStarPath();
        }
        for (int i = 0; i < path.size; i++)
        {
            PathNode node = path.GetNode(i);
            if (aStar.TouchesDevice(node.row, node.column, zombie.sizeX, zombie.sizeY))
            {
                ZombieAttack attack = zombie.GetComponent<ZombieAttack>();
                attack.targetObstacle = GetObstacleAt(node.row, node.column, zombie.sizeX, zombie.sizeY);
                attack.isAttackObstacle = attack.targetObstacle != null;
                path.Cut(i);
                break;
            }
        }
        if (path.size == 0)
        {
            path.AddNode(row, column);
        }
        return path;
    }

    /// <summary>
    /// The device whose cells overlap the footprint standing on (row, column).
    /// </summary>
    private Obstacle GetObstacleAt(int row, int column, int sizeX, int sizeY)
    {
        for (int k = 0; k < map.obstacles.Count; k++)
        {
            Obstacle o = map.obstacles[k];
            int bottom = o.i - o.sizeI / 2;
            int left = o.j - o.sizeJ / 2;
            if (row < bottom + o.sizeI && bottom < row + sizeY && column < left + o.sizeJ && left < column + sizeX)
            {
                return o;
            }
        }
        return null;
    }

    /// <summary>
    /// At the end of the battle: no more spawns, every unit frozen.
    /// </summary>
    public void StopAllZombies()
    {
        _isStopped = true;
        for (int i = 0; i < zombieSpots.Count; i++)
        {
            zombieSpots[i].StopAllCoroutines();
        }
        for (int i = 0; i < zombieList.Count; i++)
        {
            zombieList[i].Pause();
        }
    }
}
