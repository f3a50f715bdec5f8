/*
 * Freezes game time whenever this pause panel is enabled.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{

    void OnEnable()
    {
        Time.timeScale = 0.0f; // pause game
    }
}
