using System.Collections;
using UnityEngine;

/// <summary>
/// The game's music and the adviser's voice, each on its own audio source.
/// </summary>
public class Sound : MonoBehaviour
{
    public AudioSource m_kMusic;
    public AudioSource m_kVoice;

    public bool isSoundPlaying()
    {
        return m_kMusic.isPlaying;
    }

    public void musicVolume(float fVolume)
    {
        m_kMusic.volume = fVolume;
        GameData.Instance.MusicVolume = fVolume;
        PlayerPrefs.SetFloat("MusicVolume", fVolume);
    }

    /// <summary>Stops what plays, then starts the track "Sounds/Music/NAME" after a frame.</summary>
    public IEnumerator playMusic(string sName, bool bLoop, float fVolume)
    {
        m_kMusic.Stop();
        yield return null;
        m_kMusic.clip = Resources.Load<AudioClip>("Sounds/Music/" + sName);
        m_kMusic.loop = bLoop;
        m_kMusic.volume = fVolume;
        m_kMusic.Play();
    }

    /// <summary>Plays the adviser's line ID and gives its length in seconds.</summary>
    public float playVoice(string sID)
    {
        m_kVoice.Stop();
        m_kVoice.clip = Resources.Load<AudioClip>("Sounds/Voice/" + sID);
        m_kVoice.Play();
        return m_kVoice.clip.length;
    }

    public void stopVoice()
    {
        m_kVoice.Stop();
    }
}
