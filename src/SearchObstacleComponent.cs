using System;
using UnityEngine;

/// <summary>
/// Turns a walking unit towards a player's device whose attraction radius reaches it, and back
/// towards the wall once the device it attacks is destroyed.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class SearchObstacleComponent : MonoBehaviour
{
    /// <summary>
    /// Raised with {row, column} of the unit's new end cell.
    /// </summary>
    public event Action<int[]> DelegateUpdatePath;
    /// <summary>
    /// The cell the unit walks through; null before it has started.
    /// </summary>
    public Func<PathNode> currentNode;

    private ZombieAttack _attack;

    public static SearchObstacleComponent AttachedTo(Zombie zombie)
    {
        SearchObstacleComponent ret = zombie.gameObject.AddComponent<SearchObstacleComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    void Awake()
    {
        _attack = GetComponent<ZombieAttack>();
        _attack.delegateDestroyObstacle += BackToWall;
        _attack.delegateObstacleHadDestroy += BackToWall;
    }

    void OnDestroy()
    {
        _attack.delegateDestroyObstacle -= BackToWall;
        _attack.delegateObstacleHadDestroy -= BackToWall;
    }

    /// <summary>
    /// The device is gone: walk on to a wall point.
    /// </summary>
    void BackToWall()
    {
        _attack.isAttackObstacle = false;
        _attack.targetObstacle = null;
        Vector2 wallPoint = MapTool.getRandomWallPoint();
        UpdatePath((int)wallPoint.x, (int)wallPoint.y);
    }

    void Update()
    {
        if (_attack.isAttackObstacle || currentNode == null || currentNode() == null)
        {
            return;
        }
        Vector2 position = GetComponent<Zombie>().Position;
        foreach (Obstacle obstacle in MapData.instance.obstacles)
        {
            if (obstacle.type != CampType.Enemy && obstacle.life > 0 && obstacle.attractiveRadius > 0
                && Vector2.Distance(position, obstacle.Position) <= obstacle.attractiveRadius)
            {
                _attack.targetObstacle = obstacle;
                _attack.isAttackObstacle = true;
                UpdatePath(obstacle.i - obstacle.sizeI / 2 + obstacle.sizeI, obstacle.j);
                return;
            }
        }
    }

    void UpdatePath(int row, int column)
    {
        if (DelegateUpdatePath != null)
        {
            DelegateUpdatePath(new int[] { row, column });
        }
    }
}
