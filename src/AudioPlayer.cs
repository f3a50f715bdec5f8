using UnityEngine;

/// <summary>
/// Plays the music at the music volume and the effects at the effect volume.
/// </summary>
public class AudioPlayer : MonoBehaviour
{
    public static AudioPlayer self;
    public AudioSource uiMusic;
    public AudioSource gameMusic;
    public AudioSource treasureSound;
    public AudioSource rewardLifeSound;
    public AudioSource[] treasureEffects;  // one for each treasure count, the last for the rest

    void Awake()
    {
        self = this;
    }

    public void UIMusic()
    {
        SwitchMusic(gameMusic, uiMusic);
    }

    public void GameMusic()
    {
        SwitchMusic(uiMusic, gameMusic);
    }

    private void SwitchMusic(AudioSource from, AudioSource to)
    {
        from.Stop();
        to.volume = Data.self.MusicVolumn * MobileBaseAgent.musicEnable;
        to.Play();
    }

    public void GetTreasure()
    {
        PlayEffect(treasureSound);
    }

    public void RewardLife()
    {
        PlayEffect(rewardLifeSound);
    }

    public void TreasureEffect(int count)
    {
        PlayEffect(treasureEffects[Mathf.Clamp(count - 1, 0, treasureEffects.Length - 1)]);
    }

    private void PlayEffect(AudioSource source)
    {
        source.volume = Data.self.EffectVolumn;
        source.Play();
    }
}
