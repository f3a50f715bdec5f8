using UnityEngine;

/// <summary>
/// Counts the treasures of a level run and rates it at the level end.
/// </summary>
public class LevelController : MonoBehaviour
{
    public static LevelController self;
    public int treasureCount;
    public int levelStar;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Two treasures a star, rounded up: 10 treasures give 5 stars. Once the tutorial is done the
    /// best star of the level is kept, the next level is unlocked and the treasures are added.
    /// </summary>
    public void LevelEnd()
    {
        levelStar = (treasureCount + 1) / 2;
        if (!Data.self.Tutorial)
            return;
        int level = Data.self.CurrentLevel;
        if (levelStar > Data.self.GetLevelStar(level))
            Data.self.SetLevelStar(level, levelStar);
        Data.self.SetLevelUnlocked(level + 1);
        Data.self.Treasure += treasureCount;
        Data.self.TotalTreasure += treasureCount;
    }
}
