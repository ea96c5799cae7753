/*
 * Plays sounds through pooled, non-spatial audio sources and plays music through one dedicated
 * looping source. Each PlaySound takes a source from the pool and tracks it as playing.
 * FixedUpdate returns sources that have stopped to the pool. The music channel applies to the
 * music source at once, while the default channel is used only by later PlaySound calls.
 */
using System.Collections.Generic;
using Flunity.Common;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Wraps a child GameObject with an AudioSource. A doppler level of 0 and a spatial blend of 0 make
/// it play as flat 2D sound.
/// </summary>
public class GloabalAudioSource
{
    private GameObject _gameObject;
    private AudioSource _audioSource;

    public GloabalAudioSource(Transform parent, string name)
    {
        _gameObject = new GameObject(name);

        _gameObject.transform.SetParent(parent, false);
        _audioSource = _gameObject.AddComponent<AudioSource>();
        _audioSource.dopplerLevel = 0f;
        _audioSource.spatialBlend = 0f;
        _audioSource.loop = false;
    }

    public AudioSource audioSource
    {
        get { return _audioSource; }
    }
}

public class GlobalSFXController : MonoBehaviour
{

    private List<GloabalAudioSource> _nowPlayingSfx = new List<GloabalAudioSource>(); 
    private ObjectPool<GloabalAudioSource> _sfxAsPool;
    private GloabalAudioSource _musicAs;
    private AudioMixerGroup _defaultChanel;
    private AudioMixerGroup _musicChanel;

    void Awake()
    {
        // The factory reads _sfxAsPool only when it is invoked, after the field has been assigned,
        // so new sources get names such as "clip_0" and "clip_1" from the current pool count.
        _sfxAsPool = new ObjectPool<GloabalAudioSource>(() => new GloabalAudioSource(transform, "clip_" + _sfxAsPool.objectsCount));
        // Five sources are created up front, so the first few sounds do not allocate new
        // GameObjects.
        _sfxAsPool.PrecacheObjects(5);

        _musicAs = new GloabalAudioSource(transform, "music_clip");
        _musicAs.audioSource.loop = true;
    }

    public AudioMixerGroup defaultChanel
    {
        get { return _defaultChanel; }
        set { _defaultChanel = value; }
    }

    public AudioMixerGroup musicChanel
    {
        get { return _musicChanel; }
        set
        {
            _musicChanel = value;
            _musicAs.audioSource.outputAudioMixerGroup = _musicChanel;
        }
    }

    void FixedUpdate()
    {
        // The loop runs backwards so RemoveAt does not shift entries that are still unvisited.
        // Looping sounds keep playing and stay in the list until they are stopped.
        for (int i = _nowPlayingSfx.Count - 1; i >= 0; i--)
        {
            if (!_nowPlayingSfx[i].audioSource.isPlaying)
            {
                _sfxAsPool.PutObject(_nowPlayingSfx[i]);
                _nowPlayingSfx.RemoveAt(i);
            }
        }
    }

    void OnDestroy()
    {
        foreach (GloabalAudioSource gloabalAudioSource in _nowPlayingSfx)
        {
            gloabalAudioSource.audioSource.Stop(); 
        }

        _musicAs.audioSource.Stop();
    }

    public void PlaySound(AudioClip clip)
    {
        PlaySound(clip, _defaultChanel, false);
    }

    public void PlaySound(AudioClip clip, AudioMixerGroup chanel)
    {
        PlaySound(clip, chanel, false);
    }

    public void PlaySound(AudioClip clip, bool loop)
    {
        PlaySound(clip, _defaultChanel, loop);
    }
    
    public void PlaySound(AudioClip clip, AudioMixerGroup chanel, bool loop)
    {
        var audioS = _sfxAsPool.GetObject();
        audioS.audioSource.clip = clip;
        audioS.audioSource.loop = loop;
        audioS.audioSource.Play();
        audioS.audioSource.outputAudioMixerGroup = chanel;

        _nowPlayingSfx.Add(audioS);
    }

    /// <summary>
    /// Every tracked source playing this clip is stopped. Each one returns to the pool on the next
    /// FixedUpdate.
    /// </summary>
    public void StopSound(AudioClip clip)
    {
        foreach (GloabalAudioSource gloabalAudioSource in _nowPlayingSfx)
        {
            if (gloabalAudioSource.audioSource.clip == clip)
            {
                gloabalAudioSource.audioSource.Stop();
            }
        }
    }

    public void PlayMusic(AudioClip clip)
    {
        // If the requested clip is already assigned and playing, music continues without
        // restarting. A different clip replaces the current one, but that clip plays only if the
        // source is not already playing.
        if (_musicAs.audioSource.clip != clip)
            _musicAs.audioSource.clip = clip;
        if (!_musicAs.audioSource.isPlaying)
            _musicAs.audioSource.Play();
    }

    public void StopMusic()
    {
        _musicAs.audioSource.Stop();
    }
}
