using UnityEngine;

/// <summary>
/// Holds the three button sounds; the menu sets their volumes with fxOn and fxOff.
/// </summary>
public class ElriVioAudioPlayer : MonoBehaviour
{
    public static ElriVioAudioPlayer LIAPInstace;

    public AudioClip bup1;
    public AudioClip bup2;
    public AudioClip bup3;

    public float volbup1;
    public float volbup2;
    public float volbup3;

    void Awake()
    {
        LIAPInstace = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadFxElriVioSounds()
    {
        // Missing art: each sound is a blank placeholder clip.
        bup1 = AudioClip.Create("bup1", 4410, 1, 44100, false);
        bup2 = AudioClip.Create("bup2", 4410, 1, 44100, false);
        bup3 = AudioClip.Create("bup3", 4410, 1, 44100, false);
    }
}
