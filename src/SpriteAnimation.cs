using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named frame sequences shown on the sprite, one frame every frameDuration seconds of game time.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class SpriteAnimation : BaseMonoBehaviour
{
    /// <summary>
    /// Normal, Once and FORWARD play a sequence once and hold its last frame; Loop repeats it;
    /// Repeat repeats it and reports the end of every round.
    /// </summary>
    public enum PlayMode
    {
        Normal,
        Once,
        FORWARD,
        Loop,
        Repeat
    }

    [Serializable]
    public class Sequence
    {
        public string name;
        public PlayMode playMode;
        public List<TextureRegion> frames = new List<TextureRegion>();
    }

    public List<Sequence> sequences = new List<Sequence>();
    public float frameDuration = 0.1f;

    /// <summary>
    /// Called with the sequence's name when it ends (each round for Repeat).
    /// </summary>
    public Action<string> delegateSequenceEnd;

    /// <summary>
    /// Called with the frame index each time the sequence moves on to a frame.
    /// </summary>
    public Action<int> delegateSequenceMiddle;

    private Sequence _sequence;
    private PlayMode _mode;
    private int _frame;
    private float _elapsed;
    private bool _playing;
    private int _roundsLeft;
    private string _queuedName;
    private int _queuedTimes;

    public string currentSequenceName
    {
        get { return _sequence != null ? _sequence.name : null; }
    }

    void Start()
    {
        if (_sequence == null && sequences.Count > 0)
            Play();
    }

    /// <summary>
    /// Plays the current sequence (the first before any other) from its first frame; with no
    /// sequence at all, one blank frame.
    /// </summary>
    public void Play()
    {
        if (_sequence == null && sequences.Count > 0)
            _sequence = sequences[0];
        if (_sequence != null)
            Play(_sequence.name, _sequence.playMode);
        else
            Play("", PlayMode.Normal);
    }

    public void Play(string name)
    {
        Sequence s = Find(name);
        Play(name, s != null ? s.playMode : PlayMode.Normal);
    }

    /// <summary>
    /// A name with no sequence plays as one blank frame, so its end is still reported.
    /// </summary>
    public void Play(string name, PlayMode mode)
    {
        _sequence = Find(name);
        if (_sequence == null)
        {
            _sequence = new Sequence();
            _sequence.name = name;
            _sequence.playMode = mode;
        }
        _mode = mode;
        _roundsLeft = 0;
        _frame = 0;
        _elapsed = 0;
        _playing = true;
        ShowFrame();
    }

    /// <summary>
    /// Plays the sequence `times` times once the current round ends, or now when nothing plays.
    /// </summary>
    public void PlayQueued(string name, int times)
    {
        if (_playing)
        {
            _queuedName = name;
            _queuedTimes = times;
            return;
        }
        Play(name, PlayMode.Once);
        _roundsLeft = times - 1;
    }

    public void Stop()
    {
        _playing = false;
        _queuedName = null;
    }

    /// <summary>
    /// Goes on playing from the frame where Stop left it.
    /// </summary>
    public void Resume()
    {
        if (_sequence != null)
            _playing = true;
    }

    public void ToNextFrame()
    {
        if (_sequence == null)
            return;
        _frame = (_frame + 1) % Mathf.Max(1, _sequence.frames.Count);
        ShowFrame();
    }

    void Update()
    {
        if (!_playing)
            return;
        _elapsed += Time.deltaTime;
        while (_playing && _elapsed >= frameDuration)
        {
            _elapsed -= frameDuration;
            Sequence playing = _sequence;
            if (_frame + 1 < playing.frames.Count)
            {
                _frame++;
                ShowFrame();
                if (delegateSequenceMiddle != null)
                    delegateSequenceMiddle(_frame);
            }
            else
            {
                EndRound();
            }
            if (_sequence != playing)
                return;
        }
    }

    private void EndRound()
    {
        string name = _sequence.name;
        bool looping = _mode == PlayMode.Loop || _mode == PlayMode.Repeat;
        bool report = _mode != PlayMode.Loop;
        if (_queuedName != null)
        {
            string queued = _queuedName;
            _queuedName = null;
            Play(queued, PlayMode.Once);
            _roundsLeft = _queuedTimes - 1;
        }
        else if (looping || _roundsLeft > 0)
        {
            _roundsLeft--;
            _frame = 0;
            ShowFrame();
            if (delegateSequenceMiddle != null)
                delegateSequenceMiddle(_frame);
        }
        else
        {
            _playing = false;
        }
        if (report && delegateSequenceEnd != null)
            delegateSequenceEnd(name);
    }

    private void ShowFrame()
    {
        if (_frame < _sequence.frames.Count)
            sprite.SetImageRegion(_sequence.frames[_frame]);
    }

    private Sequence Find(string name)
    {
        foreach (Sequence s in sequences)
        {
            if (s.name == name)
                return s;
        }
        return null;
    }
}
