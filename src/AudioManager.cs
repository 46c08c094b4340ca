using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance = null;

    public AudioSource bgmSource;
    public AudioSource effectSource;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// SOUND_BG_ keys loop as music; the others play once. The clip is Resources' "Sound/" + key.
    /// </summary>
    public void Play(string key)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + key);
        if (key.StartsWith("SOUND_BG_"))
        {
            bgmSource.clip = clip;
            bgmSource.loop = true;
            bgmSource.Play();
        }
        else
        {
            effectSource.PlayOneShot(clip);
        }
    }
}
