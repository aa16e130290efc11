/*
 * Holds game flags and settings as static ints mirrored to PlayerPrefs under fixed keys. LoadPrefs
 * copies every stored value into the fields, with 0 for missing keys. Code then reads and changes
 * the fields directly, and SavePrefs writes all of them back and flushes. Nothing reaches storage
 * until SavePrefs runs, and SavePrefs returns at once while BootStrapControl._isSuperUser is set.
 */
using UnityEngine;

public class PlayerPrefControler
{
    /// <summary>
    /// The public keys can be used with PlayerPrefs from other classes; the private ones are
    /// reached only through the fields below.
    /// </summary>
    public const string SKILL_UNLOCK = "skill_unlock";
    public const string FIRST_FAIL = "first_fail";
    public const string FIRST_TITLE = "firstInTitle";
    public const string FIRST_GACHA = "firstInGacha";
    public const string FIRST_WEAPON = "firstInWeapon";

    public const string BINDTIPS = "showBind";

    private const string MUSIC_CLOSE = "music_close";
    private const string SOUND_CLOSE = "sound_close";

    private const string BUY_AK = "buy_Ak";

    private const string RESEARCH = "research";

    private const string HAVE_RATE = "have_rate";

    private const string NEED_RATE = "need_rate";

    /// <summary>
    /// Each field is 0 until LoadPrefs runs; SoundManager treats musicClose and soundClose as on
    /// when they equal 1.
    /// </summary>
    public static int skillUnlocked = 0;
    public static int firstFail = 0;
    public static int firstInGacha = 0;
    public static int firstInTitle = 0;
    public static int firstInWeapon = 0;
    public static int openedBindTips = 0;
    public static int musicClose = 0;
    public static int soundClose = 0;

    public static int buyAkTrigger = 0;
    public static int researchTrigger = 0;
    public static int haveRated = 0;
    public static int needRated = 0;

    /// <summary>
    /// Must run before SavePrefs, since SavePrefs writes every field and would otherwise store the
    /// 0 defaults over the saved values.
    /// </summary>
    public static void LoadPrefs()
    {
        skillUnlocked = PlayerPrefs.GetInt(SKILL_UNLOCK,0);
        firstFail = PlayerPrefs.GetInt(FIRST_FAIL, 0);
        firstInGacha = PlayerPrefs.GetInt(FIRST_GACHA, 0);
        firstInTitle = PlayerPrefs.GetInt(FIRST_TITLE, 0);
        firstInWeapon = PlayerPrefs.GetInt(FIRST_WEAPON, 0);
        openedBindTips = PlayerPrefs.GetInt(BINDTIPS, 0);
        musicClose = PlayerPrefs.GetInt(MUSIC_CLOSE, 0);
        soundClose = PlayerPrefs.GetInt(SOUND_CLOSE, 0);
        buyAkTrigger = PlayerPrefs.GetInt(BUY_AK, 0);
        researchTrigger = PlayerPrefs.GetInt(RESEARCH, 0);
        haveRated = PlayerPrefs.GetInt(HAVE_RATE, 0);
        needRated = PlayerPrefs.GetInt(NEED_RATE, 0);
    }

    public static void SavePrefs()
    {
        // While this flag is set, changes stay in memory for the session and are not stored.
        if(BootStrapControl._isSuperUser)
        {
            return;
        }
        PlayerPrefs.SetInt(SKILL_UNLOCK,skillUnlocked);
        PlayerPrefs.SetInt(FIRST_FAIL, firstFail);
        PlayerPrefs.SetInt(FIRST_GACHA, firstInGacha);
        PlayerPrefs.SetInt(FIRST_WEAPON, firstInWeapon);
        PlayerPrefs.SetInt(FIRST_TITLE, firstInTitle);
        PlayerPrefs.SetInt(BINDTIPS, openedBindTips);
        PlayerPrefs.SetInt(MUSIC_CLOSE, musicClose);
        PlayerPrefs.SetInt(SOUND_CLOSE, soundClose);
        PlayerPrefs.SetInt(RESEARCH, researchTrigger);
        PlayerPrefs.SetInt(BUY_AK, buyAkTrigger);
        PlayerPrefs.SetInt(HAVE_RATE, haveRated);
        PlayerPrefs.SetInt(NEED_RATE, needRated);
        // Flushes to storage now instead of waiting for Unity to write PlayerPrefs when the
        // application quits.
        PlayerPrefs.Save();
    }
}
