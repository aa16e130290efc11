using System;
using UnityEngine;

/// <summary>
/// The matador walks to the middle of the field, waves its flag to call a bull (Cattle_1035),
/// then walks on to the wall.
/// </summary>
[RequireComponent(typeof(Zombie))]
public class MatadorComponent : MonoBehaviour
{
    public const int MIDDLE_ROW = 8;
    public const int MIDDLE_COLUMN = 15;

    /// <summary>
    /// Raised with {row, column} of the new end cell.
    /// </summary>
    public event Action<int[]> DelegateUpdatePath;
    /// <summary>
    /// Whether the path may change now.
    /// </summary>
    public Func<bool> OnChangePath;
    /// <summary>
    /// True once the flag has been waved.
    /// </summary>
    public bool isMiddle;

    private bool _toMiddle;
    private ZombieSpotInfo _cattleSpot = new ZombieSpotInfo();

    public static MatadorComponent AttachedTo(Zombie zombie)
    {
        MatadorComponent ret = zombie.gameObject.AddComponent<MatadorComponent>();
        zombie.delegateOnActiveFlase += () =>
        {
            Destroy(ret);
        };
        return ret;
    }

    /// <summary>
    /// Heads for the middle of the field as soon as the path can change.
    /// </summary>
    public void Init()
    {
        isMiddle = false;
        _toMiddle = true;
    }

    void Update()
    {
        if (_toMiddle && OnChangePath != null && OnChangePath())
        {
            _toMiddle = false;
            UpdatePath(MIDDLE_ROW, MIDDLE_COLUMN);
        }
    }

    /// <summary>
    /// Calls the bull and walks on to a wall point.
    /// </summary>
    public void WaveFlag()
    {
        isMiddle = true;
        ZombieAppear.Instance.AppearZombieBySpot(_cattleSpot, ZombieType.Cattle_1035, ((int)ZombieType.Cattle_1035).ToString() + "1");
        Vector2 wallPoint = MapTool.getRandomWallPoint();
        UpdatePath((int)wallPoint.x, (int)wallPoint.y);
    }

    void UpdatePath(int row, int column)
    {
        if (DelegateUpdatePath != null)
        {
            DelegateUpdatePath(new int[] { row, column });
        }
    }
}
