/*
 * Central sound player, kept as a static instance set in Awake. Awake fills a name-to-clip
 * dictionary from audioArray, and the play methods look clips up by name. OnEnable expects at
 * least three AudioSource components: the first plays background music, the second effects and the
 * third the record cheer. It also reads the Music and Sound switches from GameData. Update applies
 * those switches every frame and runs the background fade started by reduce.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager instance;
    /// <summary>
    /// 音乐剪辑数组
    /// </summary>
    public AudioClip[] audioArray;
    /// <summary>
    /// 音乐剪辑字典
    /// </summary>
    public Dictionary<string, AudioClip> _soundDictionary;
    /// <summary>
    /// 音效组件数组
    /// </summary>
    private AudioSource[] audioSources;
    private AudioSource bgAudioSource;

    /// <summary>
    /// 游戏效果的，大部分的音效都是主角动作相关的
    /// </summary>
    private AudioSource audioSourceEffect;
    [Header("游戏中超越最高纪录的时候欢呼声音")]
    private AudioSource audioMaxScore;
    /// <summary>
    /// 背景音乐的名字
    /// </summary>
    private string bgName = string.Empty;
    private bool playBg2 = false;

    private AudioSource bg1;
    private float playTime = 0;

    /// <summary>
    /// While true, Update lowers background volume by 0.017 per frame, so full volume reaches 0
    /// after 59 frames; PlayBGAudio clears it.
    /// </summary>
    public bool reduce = false;
    /// <summary>
    /// Update reads this every frame, so a change made through Voluation takes effect on the next
    /// frame.
    /// </summary>
    [Header("音乐的开关0---开;1---关")]
    public int Music=0;
    [Header("音效的开关0---开;1---关")]
    public int Sound=0;

    [Header("三组背景音乐随机播放")]
    public int BgSoundID = 1;

    /// <summary>
    /// 回调
    /// </summary>
    public delegate void AudioCallBack();

    /// <summary>
    /// AudioManger实例
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
        LoadAudio();
    }

    private void OnEnable()
    {
        audioSources = GetComponents<AudioSource>();
        // Component order decides each role; fewer than three AudioSources throws
        // IndexOutOfRangeException here.
        bgAudioSource = audioSources[0];
        bgAudioSource.playOnAwake = false;
        bgAudioSource.loop = false;

        audioSourceEffect = audioSources[1];
        audioSourceEffect.playOnAwake = false;
        audioSourceEffect.loop = false;
        audioMaxScore = audioSources[2];

        // Stored switches override the Inspector values, with 0 passed as the default.
        Music = GameData.Instance.GetInt("Music", 0);
        Sound = GameData.Instance.GetInt("Sound", 0);
    }

    void Start()
    {
    }

    void Update()
    {
        // Turning a source off silences it without stopping its clip. Music governs only the
        // background source; Sound governs the other two.
        if (Music == 1)
        {
            bgAudioSource.enabled = false;
        }
        else
        {
            bgAudioSource.enabled = true;
        }
        if (Sound == 1)
        {
            audioMaxScore.enabled = false;
            audioSourceEffect.enabled = false;
        }
        else
        {
            audioMaxScore.enabled = true;
            audioSourceEffect.enabled = true;
        }
        if(reduce&&bgAudioSource!=null&& bgAudioSource.volume > 0)
        {
            bgAudioSource.volume -= 0.017f;
        }
    }

    /// <summary>
    /// 加载音乐到音乐剪辑字典中
    /// </summary>
    private void LoadAudio()
    {
        _soundDictionary = new Dictionary<string, AudioClip>();
        foreach (AudioClip ac in audioArray)
        {
            // Dictionary.Add throws ArgumentException if two clips share a name.
            _soundDictionary.Add(ac.name, ac);
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="audioName"></param>
    public void PlayBGAudio(string audioName)
    {
        if (_soundDictionary.ContainsKey(audioName))
        {
            reduce = false;
            // A fade by reduce is undone for every track.
            bgAudioSource.volume = 1;
            // Asking for "Main" while it is already the current track only restores volume and
            // does not restart it. Any other name, even the current one, restarts from the
            // beginning.
            if (bgName != string.Empty && bgName == audioName && bgName== "Main")
            {
                return;
            }
              
            bgName = audioName;
            bgAudioSource.clip = _soundDictionary[audioName];
            bgAudioSource.Play();
            // Listed tracks loop. For other names, loop keeps its earlier value, except "Main",
            // which is set to loop below.
            if (audioName == "BG02_1" || audioName == "BG03_1" || audioName == "BG04_1" || audioName == "BG05_1" || audioName == "BG06_1" || audioName == "BG07_1")
            {
                bgAudioSource.volume = 1;
                playTime = 0;
                bgAudioSource.loop = true;
                bg1 = bgAudioSource;
                playBg2 = true;
            }


            if (audioName == "Main")
            {
                bgAudioSource.loop = true;
            }
        }
        else
        {
            Debug.LogError("没有该音乐..." + audioName);
        }
    }

   public void StopBGAudio()
    {
        bgAudioSource.Stop();
    }

    public void BGAudioPause()
    {
        bgAudioSource.Pause();
    }

    public void BGAudioUnPause()
    {
        bgAudioSource.UnPause();
    }


    public void PlayBg()
    {
        string text = "BG02_1";
        // The int overload excludes 4, so the ID is 1, 2 or 3 and the default branch is not
        // reached.
        BgSoundID = Random.Range(1, 4);
        switch (BgSoundID)
        {
            case 1:
                text = "BG01_1";
                break;
            case 2:
                text = "BG02_1";
                break;
            case 3:
                text = "BG07_1";
                break;
            default:
                break;

        }
        PlayBGAudio(text);
    }




    /// <summary>
    /// 播放游戏效果音乐
    /// </summary>
    /// <param name="audioEffectName"></param>
    public void PlayAudioEffect(string audioEffectName)
    {

        // Unknown names are ignored silently here, whereas PlayBGAudio logs an error.
        if (_soundDictionary.ContainsKey(audioEffectName))
        {
            audioSourceEffect.clip = _soundDictionary[audioEffectName];
            audioSourceEffect.Play();

        }
    }

    public void PlayAudioMaxScore(string audioMaxScoreName)
    {
        if (_soundDictionary.ContainsKey(audioMaxScoreName))
        {
            audioMaxScore.clip = _soundDictionary[audioMaxScoreName];
            audioMaxScore.Play();
        }
    }

    public void Voluation(string name, int num)
    {
        if (name == "Music")
        {
            Music = num;
        }
        if (name == "Sound")
        {
            Sound = num;
        }
    }

    public void RangeBg()
    {
        BgSoundID = Random.Range(1, 6);
        PlayBg();
    }
}
