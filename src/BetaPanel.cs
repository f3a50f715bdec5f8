/*
 * Main menu panel that plays menu music when shown, uses a mask and the store button to drive the
 * first tutorial step, opens the exit dialog on Escape, and swaps itself with the help and about
 * panels by toggling active states.
 */
using UnityEngine;

public class BetaPanel : MonoBehaviour  
{


    public GameObject gameCenterButton;
    public GameObject maskPlane;
    public GameObject helpButton;
    public GameObject aboutButton;
    public GameObject moreGameButton;
    public GameObject helpPanel;
    public GameObject aboutPanel;
	// Use this for initialization
	void Awake () 
    {
        // These three buttons are hidden when the panel awakes, and this class never activates
        // them again.
        helpButton.SetActive(false);
        aboutButton.SetActive(false);
        moreGameButton.SetActive(false);
	}

    void OnEnable()
    {
        if (AudioPlayer.self != null)
        {
            AudioPlayer.self.UIMusic();
        }
        if (Data.self != null)
        {
            // The mask is visible only while the tutorial is on step 1.
            maskPlane.SetActive(Data.self.TutorialStep == 1);
        }
    }


    void OnDisable()
    {
    }
	void ClickStart () 
	{
        MapManager.self.StartInitRoads();
	}
    public void ClickStore()
    {
        maskPlane.SetActive(false);
        // Only step 1 advances to 2, and later steps are left unchanged.
        if (Data.self.TutorialStep == 1)
        {
            Data.self.TutorialStep = 2;
        }
    }

    void Update()
    {
        // Update does not run while the panel is inactive, so Escape is ignored here while help or
        // about has replaced it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PanelManager.self.ShowGameExit();
        }
    }

    public void OurGame()
    {
    }

    public void OnHelp()
    {
        // This panel hides itself before help is shown, and OnHelpBack reverses that order.
        this.gameObject.SetActive(false);
        helpPanel.SetActive(true);

    }
    public void OnHelpBack()
    {
        helpPanel.SetActive(false);
        this.gameObject.SetActive(true);
    }
    public void OnMoreGame()
    {
        Application.OpenURL("http://play.cn");
    }
    public void OnAbout()
    {
        this.gameObject.SetActive(false);
        aboutPanel.SetActive(true);
    }
    public void OnAboutBack()
    {
        aboutPanel.SetActive(false);
        this.gameObject.SetActive(true);
    }

    public void ShowGameCenter()
    {
        GameCenter.self.ShowGameCenter();
    }
}
