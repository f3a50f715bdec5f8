/*
 * Mission page panel that publishes the most recently awakened instance through self and reports
 * page start and end while enabled.
 */
using UnityEngine;

public class ChallengePanel : MonoBehaviour 
{

    public static ChallengePanel self;
    public SelectedFollow selectedFollow;
    public Color unCompleteColor;
    public Color completeColor;


    void Awake()
    {
        self = this;
    }
    void OnEnable()
    {
        MobclickAgent.onPageStart("mission page");
    }
    void OnDisable()
    {
        MobclickAgent.onPageEnd("mission page");
    }
}
