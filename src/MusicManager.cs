using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the background music, one piece per scene, on its own AudioSource; the mute choice is kept
/// in PlayerPrefControler.musicClose like SoundManager's.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    static MusicManager _instance;

    float _volume = 1f;

    public static MusicManager GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("MusicManager");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<MusicManager>();
        }
        return _instance;
    }

    /// <summary>
    /// Plays the scene's music from the sound bundle, "AudioSource/music_" and the scene's name.
    /// </summary>
    public void PlayByScene(SceneType type)
    {
        PlayMusic(SoundAssetManager.Load("AudioSource/music_" + type.ToString(), typeof(AudioClip)) as AudioClip, 1f);
    }

    public void PlayMusic(AudioClip clip, float volume)
    {
        _volume = volume;
        audio.loop = true;
        audio.clip = clip;
        audio.volume = volume;
        audio.Play();
    }

    public void SetMute(bool isMute)
    {
        SoundManager._isMusicClose = isMute;
        audio.mute = isMute;
        PlayerPrefControler.musicClose = isMute ? 1 : 0;
    }

    public void SetMusicVolume(float volume)
    {
        audio.volume = volume;
    }

    /// <summary>
    /// Brings the volume back up to the piece's own over the given seconds.
    /// </summary>
    public IEnumerator MusicAppear(float seconds)
    {
        float start = audio.volume;
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            audio.volume = Mathf.Lerp(start, _volume, t / seconds);
            yield return null;
        }
        audio.volume = _volume;
    }
}
