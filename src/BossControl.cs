using System;
using UnityEngine;

/// <summary>
/// Shows the battle's boss (prefab Local/Prefabs/Boss_&lt;index&gt;, with Boss0 on its root) and
/// passes hits to it.
/// </summary>
public class BossControl : MonoBehaviour
{
    /// <summary>
    /// A boss that does not loop attacks this many times before it walks away: as long as it lives.
    /// </summary>
    public const int BOSS_ATTACKS = int.MaxValue;

    private static BossControl _instance;
    public static BossControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("BossControl").AddComponent<BossControl>();
            }
            return _instance;
        }
    }

    public static event Action delegateShowBoss;

    private Boss0 _boss;

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Brings in boss index; isLoop keeps it attacking until it dies, as in the tutorial battle.
    /// </summary>
    public void showBoss(bool isLoop, int index)
    {
        GameObject prefab = PrefabAssetManager.Load("Local/Prefabs/Boss_" + index, typeof(GameObject), false) as GameObject;
        _boss = Instantiate(prefab).GetComponent<Boss0>();
        _boss.ShowBoss(isLoop, BOSS_ATTACKS);
        if (delegateShowBoss != null)
        {
            delegateShowBoss();
        }
        GamingUIControler.BossAppear();
    }

    public void HideBoss()
    {
        if (_boss != null)
        {
            _boss.Hide();
        }
    }

    public GameObject GetBoss()
    {
        return _boss.gameObject;
    }

    public Vector2 BossPosition
    {
        get { return _boss.BossPosition; }
    }

    public void BossHurt(float hurt, BeAttackType type)
    {
        _boss.GetHurt(hurt, type);
    }
}
