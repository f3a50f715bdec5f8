/*
 * Failure screen for a challenge that shows treasures out of 10 and captures a fresh screenshot
 * for sharing. On restart or return to the main menu it resets the player and reports the failed
 * level.
 */
using UnityEngine;
using System.Collections;

public class ChallengeFailPanel : MonoBehaviour
{
	public UILabel treasureLabel;
    public GameObject sharePanel;
    public GameObject shareButton;

    void OnEnable()
    {
        treasureLabel.text = LevelController.self.treasureCount + "/10";
        string imgPath = Application.persistentDataPath + "/mission_fail.png";
        if (System.IO.File.Exists(imgPath))
        {
            // The old image is deleted first so that the wait loop below finds only the new
            // capture and not a stale file.
            System.IO.File.Delete(imgPath);
        }
        StartCoroutine(ExecuteCheckImg(imgPath));
    }
    IEnumerator ExecuteCheckImg(string imgPath)
    {
        shareButton.SetActive(false);
        // The share button stays hidden until the file exists, because the screenshot is written
        // after this call returns rather than during it.
        yield return null;
        Application.CaptureScreenshot("mission_fail.png");
        while (!System.IO.File.Exists(imgPath))
        {
            yield return null;
        }
        shareButton.SetActive(true);
    }
	public void ClickRestart()
	{
		Player.self.Restart ();
		this.gameObject.SetActive (false);
		PanelManager.self.StartChallenge ();
        // The level is reported one-based, so a CurrentLevel of 0 is sent as mission1.
        MobclickAgent.onFailLevel("mission" + (Data.self.CurrentLevel + 1));
	}
	public void ReturnToMain()
	{
		Player.self.Restart ();
		this.gameObject.SetActive (false);
		PanelManager.self.mainPanel.SetActive (true);
		MapManager.self.RecycleRoads ();
        MobclickAgent.onFailLevel("mission" + (Data.self.CurrentLevel + 1));
	}
    public void OnShare()
    {
        GameObject go = (GameObject)Instantiate(sharePanel);
        // Setting the parent keeps world values, so local position, rotation and scale are then
        // reset to put the copy at the parent's origin at unit size.
        go.transform.parent = transform.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        go.SetActive(true);
    }
}
