/*
 * Plays a four-page intro in which each page method hides the previous page and plays the next
 * tween. At the end it either sends a message to a receiver or destroys itself.
 */
using UnityEngine;

public class BootAnimation : MonoBehaviour 
{

    public UIPlayTween tweenPage1;
    public UIPlayTween tweenPage2;
    public UIPlayTween tweenPage3;
    public UIPlayTween tweenPage4;
    public GameObject receiver;
    public string message;

    void OnEnable()
    {
        tweenPage1.gameObject.SetActive(true);
        tweenPage1.Play(true);
    }
    public void PlayTween2()
    {
        tweenPage1.gameObject.SetActive(false);
        tweenPage2.gameObject.SetActive(true);
        tweenPage2.Play(true);
    }
    public void PlayTween3()
    {
        tweenPage2.gameObject.SetActive(false);
        tweenPage3.gameObject.SetActive(true);
        tweenPage3.Play(true);
    }
    public void PlayTween4()
    {
        tweenPage3.gameObject.SetActive(false);
        tweenPage4.gameObject.SetActive(true);
        tweenPage4.Play(true);
    }
    public void Skip()
    {
        // With a receiver, skipping jumps straight to page 4, and PlayTween4 itself hides page 3.
        // Without a receiver, the intro is destroyed at once.
        if (receiver)
        {
            tweenPage1.gameObject.SetActive(false);
            tweenPage2.gameObject.SetActive(false);
            PlayTween4();
        }
        else
        {
            Destroy(gameObject);       
        }
    }
    public void PlayOver()
    {
        if (receiver != null)
        {
            // DontRequireReceiver means no error is raised if the receiver has no method named by
            // message.
            receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // Without a receiver, the intro stays for three seconds after the last page and is
            // then destroyed.
            Destroy(gameObject, 3.0f);
        }
    }
}
