using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager self;
    public string[] levelNames;
    public GameObject[] characters;  // one model per character, under the player

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Shows the model of the current character only.
    /// </summary>
    public void InitCharacter()
    {
        for (int i = 0; i < characters.Length; i++)
            characters[i].SetActive(i == Data.self.CharacterIndex);
    }
}
