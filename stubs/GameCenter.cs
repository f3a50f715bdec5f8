// Stand-in for the platform game center: no service here; opening it logs one line.
using UnityEngine;

public class GameCenter
{
    public static readonly GameCenter self = new GameCenter();

    public void ShowGameCenter()
    {
        Debug.Log("game center: shown");
    }
}
