using UnityEngine;

/// <summary>
/// On the camera: once a run starts, it sits behind and above the player, turned by a shift that
/// eases toward targetShift.
/// </summary>
public class smoothfollow : MonoBehaviour
{
    public static smoothfollow self;
    public CameraAttribute[] attributes;
    public float targetShift;  // degrees about the player's up axis; set by AroundController

    private CameraAttribute curAttribute;
    private float shift;
    private bool running;

    void Awake()
    {
        self = this;
        SetCurAttribute(0);
    }

    public void SetCurAttribute(int index)
    {
        curAttribute = attributes[index];
    }

    public void StartRun()
    {
        running = true;
        shift = targetShift = 0;
    }

    void LateUpdate()
    {
        if (!running)
            return;
        shift = Mathf.Lerp(shift, targetShift, curAttribute.rotationDamping * Time.deltaTime);
        Transform target = Player.self.transform;
        Quaternion turn = target.rotation * Quaternion.AngleAxis(shift, Vector3.up);
        transform.position = target.position - turn * Vector3.forward * curAttribute.distance + Vector3.up * curAttribute.height;
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
