/*
 * Holds serializable camera-follow, fog, background and bloom settings; only the first seven
 * fields have default values.
 */
using UnityEngine;

[System.Serializable]
public class CameraAttribute
{
	public float distance = 35;
	public float height = 5;
	public float heightDamping = 30;
	public float rotationDamping = 4;
	public float levelEndHeight = 5;
	public float cameraFarValue = 600;
	public float jumpSpeed = 10;
	/// <summary>
	/// Fields from here on start at zero or transparent black.
	/// </summary>
	public float slideHeight;
	public Color fogColor;
	public float fogStart;
	public float fogEnd;
	public Color backgroudColor;
	public float bloomIntensity;
}
