/// <summary>
/// Battle state flags and the win and loss rules, read by the battle screen each frame.
/// </summary>
public class GameFlag
{
    public static bool hadBoss;
    public static bool bossDestroy;
    public static bool bossHadFirstAttack;
    public static bool duringRevive;
    public static bool gameFailed;
    public static bool hadRewardWave;
    public static bool hasRevivedByShare;
    public static bool hasStart;
    public static bool isGameOver;

    /// <summary>
    /// The battle screen's start event marks the battle started.
    /// </summary>
    static GameFlag()
    {
        GamingUIControler.delegateOnStartGame += () => { hasStart = true; };
    }

    /// <summary>
    /// Clears every flag for a new battle.
    /// </summary>
    public static void Reset()
    {
        hadBoss = false;
        bossDestroy = false;
        bossHadFirstAttack = false;
        duringRevive = false;
        gameFailed = false;
        hadRewardWave = false;
        hasRevivedByShare = false;
        hasStart = false;
        isGameOver = false;
    }

    /// <summary>
    /// True once every wave has been sent and no unit is left.
    /// </summary>
    private static bool wavesCleared
    {
        get
        {
            ZombieSystemManager manager = ZombieSystemManager.instance;
            return manager.allWavesSent && manager.zombieList.Count == 0;
        }
    }

    /// <summary>
    /// The bonus wave may come once the level's own waves are cleared.
    /// </summary>
    public static bool CanCreateRewardWave
    {
        get { return wavesCleared; }
    }

    /// <summary>
    /// The tutorial battle's boss comes once its waves are cleared.
    /// </summary>
    public static bool CreateBossInMissionZero
    {
        get { return wavesCleared; }
    }

    /// <summary>
    /// The win rule: a boss mission is won when the boss is destroyed, an endless one never, any
    /// other when its waves (and its bonus wave, if it has one) are cleared.
    /// </summary>
    public static bool GameOverByNum()
    {
        ZombieSystemManager manager = ZombieSystemManager.instance;
        bool won;
        switch (manager.levelType)
        {
            case LevelType.Boss_Misson:
                won = bossDestroy;
                break;
            case LevelType.Endless_Mission:
                won = false;
                break;
            default:
                won = wavesCleared && (!hadRewardWave || manager.rewardWaveEnd);
                break;
        }
        if (won)
        {
            isGameOver = true;
        }
        return won;
    }

    /// <summary>
    /// The loss rule: the hero's life is gone.
    /// </summary>
    public static bool GameOverByLife()
    {
        if (Hero.life <= 0)
        {
            isGameOver = true;
            return true;
        }
        return false;
    }
}
