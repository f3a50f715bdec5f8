/*
 * Character selection button. A click shows this button's character model, then either offers a
 * purchase for a locked character or saves and loads an unlocked one. While enabled, it refreshes
 * whenever Data raises characterEvent.
 */
using UnityEngine;


public class CharacterButton : MonoBehaviour 
{

    public int index;
    public Transform selectTrans;
    public GameObject[] characters;
    public GameObject lockIcon;
    public GameObject buyButton;
    public GameObject okButton;
	 
    void OnClick()
    {
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(i == index);
        }
        if (!Data.self.IsCharacterUnlocked(index))
        {
            // A locked character is only remembered for buying, and the saved CharacterIndex stays
            // as it was.
            ChoosePanel.currentLockedCharacterIndex = index;
            okButton.SetActive(false);
            buyButton.SetActive(true);
        }
        else
        {
            ChoosePanel.currentCharacterIndex = index;
            okButton.SetActive(true);
            buyButton.SetActive(false);
            Data.self.CharacterIndex = index;
            selectTrans.position = transform.position;
            GameManager.self.InitCharacter();
        }
    }

    void OnEnable()
    {
        UpdateUI();
        // The button refreshes before subscribing, and OnDisable unsubscribes so that disabled
        // buttons receive no updates.
        Data.characterEvent += UpdateUI;
    }
    void OnDisable()
    {
        Data.characterEvent -= UpdateUI;
    }

    void UpdateUI()
    {
        lockIcon.SetActive(!Data.self.IsCharacterUnlocked(index));
        // Only the button for the saved character replays OnClick, which reshows its model and
        // moves the selection marker.
        if (Data.self.CharacterIndex == index)
        {
            OnClick();
        }
    }
}
