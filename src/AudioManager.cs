/*
 * Plays sound effects and a theme through one shared AudioSource, reached by other scripts through
 * the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    [SerializeField] private AudioSource audioSource;

    public static AudioManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public void PlaySFX(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void PlaySFX(AudioClip clip, float volume)
    {
        // The volume stays on the shared source, so later calls without a volume, and the theme,
        // also play at it.
        audioSource.volume = volume;
        audioSource.PlayOneShot(clip);
    }

    public void SetThemeSong(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }
}
