/*
 * Plays one-shot sounds from Resources through an AudioSource that Awake adds. GetInstance makes
 * the object on first use, and the Awake run inside AddComponent sets the instance it returns.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    private static audioManager instance;
    private AudioSource source;

    void Awake()
    {
        instance = this;
        source = gameObject.AddComponent<AudioSource>();
    }

    public static audioManager GetInstance()
    {
        if (instance == null)
        {
            new GameObject("audioManager").AddComponent<audioManager>();
        }
        return instance;
    }

    public void PlaySoundEffect(string path)
    {
        source.PlayOneShot(Resources.Load<AudioClip>(path));
    }
}
