using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the roads of a run from prefabs and starts it: the tutorial road until the tutorial is
/// done, the road of the current level, or endless roads added as the player goes on.
/// </summary>
public class MapManager : MonoBehaviour
{
    public static MapManager self;
    public GameObject tutorialRoad;
    public GameObject[] levelRoads;  // one per name in GameManager.levelNames
    public GameObject[] endlessRoads;

    private List<SplineController> roads = new List<SplineController>();

    void Awake()
    {
        self = this;
    }

    public void StartInitRoads()
    {
        RecycleRoads();
        if (!Data.self.IsLevelMode)
            AddRoad(endlessRoads[Random.Range(0, endlessRoads.Length)]);
        else if (Data.self.Tutorial)
            AddRoad(levelRoads[Data.self.CurrentLevel]);
        else
            AddRoad(tutorialRoad);
        LevelController.self.treasureCount = 0;
        Player.self.StartRun(roads[0]);
        smoothfollow.self.StartRun();
        PanelManager.self.ShowRunningPanel();
        AudioPlayer.self.GameMusic();
    }

    /// <summary>
    /// The road at that index, or null past the last; the endless run adds a road before the
    /// player reaches the last one.
    /// </summary>
    public SplineController GetRoad(int index)
    {
        if (!Data.self.IsLevelMode && index >= roads.Count - 1)
            AddRoad(endlessRoads[Random.Range(0, endlessRoads.Length)]);
        return index < roads.Count ? roads[index] : null;
    }

    /// <summary>
    /// A new road starts where the one before ends.
    /// </summary>
    private void AddRoad(GameObject prefab)
    {
        GameObject road = (GameObject)Instantiate(prefab);
        road.name = "road" + roads.Count;
        road.transform.parent = transform;
        if (roads.Count > 0)
        {
            SplineController last = roads[roads.Count - 1];
            road.transform.position = last.mTransforms[last.mTransforms.Count - 1].position;
            road.transform.rotation = last.transform.rotation;
        }
        roads.Add(road.GetComponent<SplineController>());
    }

    public void RecycleRoads()
    {
        foreach (SplineController road in roads)
            Destroy(road.gameObject);
        roads.Clear();
    }
}
