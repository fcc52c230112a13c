/*
 * Keeps the music object alive across scene loads and, whenever its audio source falls silent,
 * starts a randomly chosen clip.
 */
using UnityEngine;

public class musicControl : MonoBehaviour
{
    public GameObject musicController;
    [SerializeField]
    private AudioClip[] clips;
    private int clipIndex;
    public AudioSource flourishaudio;

    //keeps this object alive across scene loads
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (!flourishaudio.isPlaying)
        {
            PlayMusicRandom();
        }
    }

    void PlayMusicRandom()
    {
        // The int overload excludes the upper bound, so the index runs from 0 to Length-1; clips
        // must hold at least one entry.
        clipIndex = Random.Range(0, clips.Length);
        flourishaudio.PlayOneShot(clips[clipIndex], 1f);
    }
}
