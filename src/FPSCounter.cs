/*
 * Measures frame rate with an endless coroutine that samples frame count and real time every
 * frequency seconds, and publishes the rounded result in a static string.
 */
using UnityEngine;
using System.Collections;

public class FPSCounter : MonoBehaviour
{
	public static string fps;
	
	public float frequency = 0.5f; 
    public int FramesPerSec { get; protected set; }
	
	void Start()
	{
		fps = string.Empty;
		StartCoroutine(FPS());
	}
	
	IEnumerator FPS()
	{
		for(;;){
			// Capture frame-per-second
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			// Using real time keeps the rate correct under any time scale. Example: 30 frames over
			// 0.5 s gives 60 fps.
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
 
			// Display it
			FramesPerSec = Mathf.RoundToInt (frameCount / timeSpan);
			fps = FramesPerSec.ToString() + " fps";
		}
	}
}
