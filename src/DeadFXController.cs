using UnityEngine;

public class DeadFXController : MonoBehaviour
{
    public static DeadFXController self;
    public GameObject treasureEffect;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Turning it off and on restarts the effect even while it shows.
    /// </summary>
    public void OnEatTreasure()
    {
        treasureEffect.SetActive(false);
        treasureEffect.SetActive(true);
    }
}
