/*
 * Plays a clip once on its AudioSource; Awake puts the latest woken instance in static Instance.
 */
using UnityEngine;

public class SfxManager : MonoBehaviour
{
    public static SfxManager Instance;

    public AudioSource AudioSource;
    public AudioClip HoverMain, HoverSecond, ClickMain, ClickSecond;

    private void Awake()
    {
        Instance = this;
    }

    public void PlaySfx(AudioClip clip)
    {
        AudioSource.PlayOneShot(clip);
    }
}
