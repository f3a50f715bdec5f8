/*
 * Spins the object about its own forward axis at a random speed picked on each enable, and sets
 * attached audio volume on wake.
 */
using UnityEngine;

public class FanRotate1 : MonoBehaviour
{
    private float m_Speed;

    public float factor = 2f;

    private void Awake()
    {
        if (audio)
        {
            audio.volume = Data.self.EffectVolumn * 0.3f * MobileBaseAgent.musicEnable;
        }
    }

    private void OnEnable()
    {
        // With factor 2, speed falls between 2 and 4.
        m_Speed = Random.Range(1f, 2f) * factor;
    }

    private void Update()
    {
        transform.RotateAround(transform.forward, Time.deltaTime * m_Speed);
    }
}
