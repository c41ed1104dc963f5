using UnityEngine;

/// <summary>
/// The game's sounds, kept across scene loads.
/// </summary>
public class Audio_DontDestroy : SingletonComponent<Audio_DontDestroy>
{
    public AudioSource loadingPage_;
    public AudioSource sureSesi_;
    public AudioSource newQuestion_;
    public AudioSource trueCevap_;
    public AudioSource yanlisCevap_;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
