/*
 * Plays music and sound effects on two AudioSources. The public methods differ only in which
 * source they use and whether it loops, and all of them end in Play, which puts in a newly created
 * clip and starts it.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * AudioManager播放背景音乐和音效
 * */
public class AudioManager : MonoBehaviour
{
    public static AudioManager _instance;

    [Header("背景音乐")]
    public AudioSource bgSource;
    [Header("音效")]
    public AudioSource effectSource;
    [Header("可以随机的背景音乐")]
    public List<string> bgNames = new List<string> { "Main", "Bg1", "Bg2" };

    private void Awake()
    {
        _instance = this;
    }

    public void PlayAudioEffect(string name, bool isLoop = false)
    {
        Play(effectSource, name, isLoop);
    }

    public void PlayBGAudio(string name)
    {
        Play(bgSource, name, true);
    }

    /// <summary>
    /// 随机播放一首背景音乐
    /// </summary>
    public void RangeBg()
    {
        // Random.Range with ints excludes the upper bound, so any index from 0 to Count - 1 can
        // come up; an empty bgNames would throw.
        PlayBGAudio(bgNames[Random.Range(0, bgNames.Count)]);
    }

    private void Play(AudioSource source, string name, bool isLoop)
    {
        //音频是空白的占位片段
        source.clip = AudioClip.Create(name, 44100, 1, 44100, false);
        source.loop = isLoop;
        source.Play();
    }
}
