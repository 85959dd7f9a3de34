/*
 * Plays sound effects and background music, and keeps a mute setting in PlayerPrefs under the key
 * "音效" (1 means on, 0 means off). Effects load a clip from Resources/Sounds on every call and play
 * it as a one-shot through the shared Sound_Source after setting that source's volume. Music loads
 * into bg_music, which loops, and fade coroutines raise or lower its volume by Time.deltaTime per
 * frame, about one full unit per second. Start applies the stored mute state to both sources.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;
    public static SoundManager Instance => _instance;


    public AudioSource bg_music;
    [SerializeField] protected Toggle sound_toggle;
    public AudioSource Sound_Source;

    private void Awake()
    {
        // The first instance to wake becomes Instance. Later instances do not replace it and are
        // not destroyed here.
        if (_instance == null)
        {
            _instance = this;

        }
    }

    private void Start()
    {
        SetSound();
    }

    public void PlaySoundAudioByName(string name, float volunm)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);

        // Every effect shares Sound_Source, so each call sets that source's volume before playing.
        Sound_Source.volume = volunm;
        Sound_Source.PlayOneShot(clip);
    }
    public void PlayWechatSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/微信提示音");

        Sound_Source.volume = 0.7f;
        Sound_Source.PlayOneShot(clip);
    }
    public void PlayFootStepSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/脚步");

        Sound_Source.volume = 0.7f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayTravelSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/旅行声");
        Sound_Source.volume = 0.7f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayComfirmSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/按钮2");
        Sound_Source.volume = 0.8f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlaySound(string Name,float Volume)
    {
        Debug.Log("Sound Is working2");
        AudioClip clip = Resources.Load<AudioClip>("Sounds/"+ Name);
        // Volume is doubled, then clamped to 0–1. For example, 0.3 plays at 0.6 and 0.7 plays at
        // 1.
        Sound_Source.volume = Mathf.Clamp(Volume*2,0,1);
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayGameClickSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/按钮2");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }
    public void PlayTapSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/打字");
        Sound_Source.volume = 0.08f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlaySoundAudioByName(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);

        Sound_Source.volume = 1f;
        Sound_Source.PlayOneShot(clip);

    }

    public void MusicBeggin(string name, float volume)
    {
        // Sets the clip and enables looping, then starts the fade. The fade coroutine never calls
        // Play.
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        bg_music.clip = clip;
        bg_music.loop = true;
        StartCoroutine(MusicFadeIn(volume));
    }

    public void MusicBegginAndFadeOut(string name, float volume, float time)
    {
        // Same as MusicBeggin, except the music stops `time` seconds after the fade-in ends.
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        bg_music.clip = clip;
        bg_music.loop = true;
        StartCoroutine(MusicFadeInAndOut(volume, time));

    }

    public void ChangeMusicVolume(float volume)
    {
        bg_music.volume = volume;

    }

    public void StopMusic()
    {
        bg_music.Stop();
    }

    /// <summary>
    /// Lowers the volume by Time.deltaTime each frame, so a full-volume track fades in about one
    /// second, then stops playback. Used by ChangeMusic before it swaps the clip.
    /// </summary>
    IEnumerator MusicFadeOut()
    {
        while (bg_music.volume > 0)
        {
            bg_music.volume -= Time.deltaTime;
            if (bg_music.volume == 0)
            {
                break;
            }
            yield return null;

        }
        bg_music.Stop();
    }

    IEnumerator MusicFadeIn(float volume)
    {
        // Turning the object off and on re-enables the AudioSource. Since this method never calls
        // Play, playback starts only if the source plays when it is enabled (its play-on-awake
        // setting).
        bg_music.gameObject.SetActive(false);
        bg_music.gameObject.SetActive(true);
        bg_music.volume = 0;
        // Volume rises about one unit per second. For example, a target of 0.6 is reached after
        // roughly 0.6 seconds.
        while (bg_music.volume < volume)
        {
            bg_music.volume += Time.deltaTime;
            if (bg_music.volume == volume)
            {
                yield break;
            }
            yield return null;

        }
    }

    IEnumerator MusicFadeInAndOut(float volume, float time)
    {
        bg_music.gameObject.SetActive(false);
        bg_music.gameObject.SetActive(true);
        bg_music.volume = 0;
        while (bg_music.volume < volume)
        {
            bg_music.volume += Time.deltaTime;
            if (bg_music.volume == volume)
            {
                break;
            }
            yield return null;

        }
        // The wait starts only after the fade-in, so the total time is about `volume` plus `time`
        // seconds.
        yield return new WaitForSeconds(time);
        bg_music.Stop();

    }

    /// <summary>
    /// Calls Play at volume 0, then fades in toward a fixed 0.8.
    /// </summary>
    IEnumerator MusicFadeIn()
    {
        bg_music.volume = 0;
        bg_music.Play();
        // At one unit per second, reaching 0.8 takes about 0.8 seconds.
        while (bg_music.volume < 0.8)
        {
            bg_music.volume += Time.deltaTime;
            if (bg_music.volume == 0.8)
            {
                yield break;
            }
            yield return null;

        }
    }

    IEnumerator ChangeMusic(string name)
    {

        // The order matters. The old track fades out and stops first, then the clip is swapped,
        // then MusicFadeIn() calls Play on the new clip.
        yield return StartCoroutine(MusicFadeOut());

        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        bg_music.clip = clip;

        yield return StartCoroutine(MusicFadeIn());
    }

    public void PlayMusicByName(string name)
    {
        StartCoroutine(ChangeMusic(name));
    }

    /// <summary>
    /// 状态确认与存储
    /// </summary>
    private void SetUI()
    {
        // A stored value other than 0 or 1 leaves the toggle unchanged. With no stored value,
        // sound is recorded as on.
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {
                sound_toggle.isOn = true;
            }
            else if (soundSetting == 0)
            {
                sound_toggle.isOn = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("音效", 1);
            sound_toggle.isOn = true;
        }
    }

    public void SetSound()
    {

        // Same lookup as SetUI, but it mutes or unmutes both sources instead of setting the
        // toggle. It also writes 1 on first run.
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {
                Sound_Source.mute = false;
                bg_music.mute = false;
            }
            else if (soundSetting == 0)
            {
                Sound_Source.mute = true;
                bg_music.mute = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("音效", 1);
            Sound_Source.mute = false;
            bg_music.mute = false;
        }
    }
    public void SoundMute(bool soundmute)
    {
        // Passing true turns sound on: it stores 1 and unmutes both sources. Passing false stores
        // 0 and mutes them.
        if (soundmute)
        {
            PlayerPrefs.SetInt("音效", 1);
        }
        else
        {
            PlayerPrefs.SetInt("音效", 0);
        }
        Sound_Source.mute = !soundmute;
        bg_music.mute = !soundmute;
    }
}
