using UnityEngine;

/// <summary>
/// A trigger on the tutorial road: until the tutorial is done it shows its hint, which pauses the
/// run. showTutorial stays set until the player runs again.
/// </summary>
public class TutorialTrigger : MonoBehaviour
{
    public static TutorialTrigger self;
    public TutorialType type;
    public bool showTutorial;

    void Awake()
    {
        self = this;
    }

    void OnTriggerEnter()
    {
        if (Data.self.Tutorial)
            return;
        self = this;
        showTutorial = true;
        ChallengeRunningPanel.self.ShowTutorial(type);
    }

    void Update()
    {
        if (showTutorial && Player.self.gameState == GameState.normal)
            showTutorial = false;
    }
}
