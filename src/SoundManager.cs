/*
 * Plays short sound effects through one AudioSource shared by a single instance that survives
 * scene loads. Awake stores the instance and AudioSource in static fields, creates the clip cache
 * and applies the saved music and sound mute flags from PlayerPrefControler, so LoadPrefs should
 * run first. Play loads each clip on first use and caches it by name. The static SetPlayMode and
 * SetMute use the shared AudioSource, so an instance must have woken first, for example through
 * GetInstance.
 */
using UnityEngine;
using System.Collections.Generic;
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {
    public static bool _isMusicClose = false;

    private static bool isSoundClose = false;
    public static bool _isSoundClose {
        set {
            isSoundClose = value;
        }
        get {
            return isSoundClose;
        }
    }
    static SoundManager _instance;

    static AudioSource _audioSource;

    static Dictionary<string ,AudioClip> _clipsMap;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
        _audioSource = audio;
        _clipsMap = new Dictionary<string ,AudioClip>();
        MusicManager.GetInstance().SetMute(PlayerPrefControler.musicClose == 1);
        SetMute(PlayerPrefControler.soundClose==1);
    }

    public static SoundManager GetInstance()
    {
        if(_instance == null)
        {
            GameObject soundManager = Instantiate(PrefabAssetManager.Load("Local/CommonUI/SoundManager" , typeof(GameObject) , false)) as GameObject;
            _instance = soundManager.GetComponent<SoundManager>();

        }
        return _instance;
    }

    public static void SetPlayMode(bool isLoop)
    {
        _audioSource.loop = isLoop;
    }

    public void Stop()
    {
        _audioSource.Stop();
    }
    public static void SetMute(bool isMute)
    {
        // Mirrors the mute state into PlayerPrefControler.soundClose, which is written to storage
        // only on the next SavePrefs.
        _isSoundClose = isMute;
        _audioSource.mute = isMute;
        
        if(isMute)
        {
            PlayerPrefControler.soundClose = 1;
        }
        else
        {
            PlayerPrefControler.soundClose = 0;
        }
    }


    bool EnsureClip(string soundName)
    {
        if(!_clipsMap.ContainsKey(soundName))
        {
            // A failed load is not cached, so the next Play of that name tries again.
            AudioClip clip = SoundAssetManager.Load("AudioSource/" + soundName, typeof(AudioClip)) as AudioClip;
            if(clip ==null)
            {
                return false;
            }
            _clipsMap.Add(soundName,clip);
        }
        return true;
    }
    
    public void Play(string soundName, float volume = 1)
    {
        if(_isSoundClose)
        {
            return;
        }

        if(EnsureClip(soundName))
        {
            // PlayOneShot does not set the source's clip, so this skip applies only when a clip
            // assigned to the source itself has that name and is playing; one-shots of the same
            // sound can overlap.
            if(_audioSource.clip !=null&&_audioSource.clip.name == soundName && _audioSource.isPlaying)
            {
            }
            else
            {
                _audioSource.PlayOneShot(_clipsMap[soundName], volume);
            }
        }
        

    }

    public void PlayWhenEquip(GunCategory gunCategory)
    {
        // Categories not listed play nothing.
        switch(gunCategory)
        {
            case GunCategory.MachineGun:
                Play("bullet_reload_ok", 1);
                break;
            case GunCategory.FlameGun:
                Play("equip_fg", 1);
                break;
            case GunCategory.GrenadeGun:
                Play("equip_gg", 1);
                break;
            case GunCategory.LaserGun:
                Play("equip_lg", 1);
                break;
        }
    }
}
