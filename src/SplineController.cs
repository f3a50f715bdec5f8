/*
 * Builds a spline from the listed transforms through the required SplineInterpolator and samples
 * it once into local-space nodes. It then moves a SplinePoint along those nodes at a given speed.
 * Spline time runs from 0 to Duration, and the percent getters scale a 0 to 1 value by Duration.
 * Every query method except GetNodes runs Setup first if it has not run yet.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SplineInterpolator))]
[AddComponentMenu("Splines/Spline Controller")]
public class SplineController : MonoBehaviour
{
	public GameObject SplineRoot = null;
	public float Duration = 10.0f;
	public bool AutoStart = true;
	public bool AutoClose = true;
	public bool HideOnExecute = true;
	public eOrientationMode OrientationMode = eOrientationMode.NODE;
	public eWrapMode m_WrapMode = eWrapMode.ONCE;


    private bool isSetup = false;
    private SplineInterpolator mSplineInterp;
    /// <summary>
    /// These are the control points whose world positions and rotations become the spline keys.
    /// </summary>
    public List<Transform> mTransforms;
    /** 近似的表示 点坐标  **/
    private List<Vector3> nodes;



    /**  初始化 **/
    public void Setup()
    {
        // Sampling steps 0.01 of spline time from 0 until it passes Duration, so a Duration of 10
        // gives about 1000 samples.
        mSplineInterp = GetComponent(typeof(SplineInterpolator)) as SplineInterpolator;
        SetupSplineInterpolator(mSplineInterp, mTransforms);
        mSplineInterp.StartInterpolation(true, m_WrapMode);

        nodes = new List<Vector3>();
        float dis = 0;
        Vector3 tempV = mSplineInterp.GetHermiteAtTime(dis);
        // Nodes are stored in this object's local space and converted back to world space in
        // GetNextPoint, so moving this object moves the whole path.
        tempV = this.transform.InverseTransformPoint(tempV);
        Vector3 preV = tempV;
        nodes.Add(tempV);

        while (dis <= Duration)
        {
            dis += 0.01f;
            tempV = this.transform.InverseTransformPoint(mSplineInterp.GetHermiteAtTime(dis));
            // Consecutive identical samples are skipped so that no node lies at zero distance from
            // the next.
            if (tempV == preV)
            {
                continue;
            }
            nodes.Add(tempV);
            preV = tempV;
        }

        isSetup = true;
    }
    public List<Vector3> GetNodes()
    {
        // This returns null until Setup has run, and this method does not call it.
        return nodes;
    }

	void OnDrawGizmos()
	{
		// Can't draw shit without 2 nodes
		if(mTransforms == null || mTransforms.Count < 2)
			return;

		// if we have any null nodes, don't draw
		for(int i = 0; i < mTransforms.Count; i++)
			if(mTransforms[i] == null)
				return;

		// Setup
		SplineInterpolator sp = GetComponent(typeof(SplineInterpolator)) as SplineInterpolator;
		SetupSplineInterpolator(sp, mTransforms);
		sp.StartInterpolation(false, m_WrapMode);

		// Start at first node in the array
		Vector3 prev = mTransforms[0].position;
		float dis = 0;	
		while(dis < Duration)
		{
			//smaller the increment, smoother the spline

            dis += 0.01f;

			// get cur spline position
			Vector3 curr = sp.GetHermiteAtTime(dis);
			// Red intensity grows with step length, so faster stretches of the curve draw
			// brighter.
			float col = (curr - prev).magnitude * 2.0f;
			Gizmos.color = new Color(col, 0, 0, 1);

			Gizmos.DrawLine(prev, curr);

			prev = curr;
		}
    }

    private void SetupSplineInterpolator(SplineInterpolator interp, List<Transform> trans)
    {
        interp.Reset();

        // Keys are spaced evenly in time. With 4 transforms and a Duration of 10, AutoClose gives
        // 2.5 per key (0, 2.5, 5, 7.5, closing at 10); without AutoClose the spacing is 10/3,
        // which puts the last key at 10.
        float cut = Duration / (AutoClose ? trans.Count : (trans.Count - 1));

        for (int i = 0; i < trans.Count; i++)
        {
			if(OrientationMode == eOrientationMode.NODE)
			{
				interp.AddPoint(trans[i].position, trans[i].rotation, cut * i, new Vector2(0.0f, 1.0f));
			}
            else if (OrientationMode == eOrientationMode.TANGENT)
            {
                Quaternion rotation;
                // In tangent mode each key faces the next point. The last key faces the first when
                // the spline closes and otherwise keeps its own rotation.
                if (i != trans.Count - 1)
                {
                    rotation = Quaternion.LookRotation(trans[i + 1].position - trans[i].position,
                        trans[i].up);
                }
                else if (AutoClose)
                {
                    rotation = Quaternion.LookRotation(trans[0].position - trans[i].position,
                    trans[i].up);
                }
                else
                {
                    rotation = trans[i].rotation;
                }
                interp.AddPoint(trans[i].position, rotation, cut * i, new Vector2(0.0f, 1.0f));
            }
        }
        if (AutoClose)
        {
            interp.SetAutoCloseMode(cut * trans.Count);
        }
    }

    public Vector3 getPoint(float percent)
    {
        if (!isSetup)
        {
            Setup();
        }
        // For example, a percent of 0.5 with a Duration of 10 reads time 5.
        return mSplineInterp.GetHermiteAtTime(percent * Duration);


    }
    public Vector3 getPointAtTime(float time)
    {
        if (!isSetup)
        {
            Setup();
        }
        return mSplineInterp.GetHermiteAtTime(time);
    }

    /// <summary>
    /// Moves deltaTime * speed world units along the nodes, crossing whole segments until the
    /// remaining distance ends inside one. The SplinePoint passed in is changed and returned. For
    /// example, with 0.5 to move and nodes 0.2 and then 0.4 away, the first node is reached with
    /// 0.3 left, and the point then moves 0.3 toward the second.
    /// </summary>
    public SplinePoint GetNextPoint(SplinePoint prePoint, float deltaTime, float speed)
    {
        if (!isSetup)
        {
            Setup();
        }
        // The clamp keeps a stored index inside the node list before it is used.
        prePoint.nextIndex = Mathf.Clamp(prePoint.nextIndex, 0, nodes.Count - 1);
        prePoint.isLastIndex = false;
        float delta_dis =  deltaTime * speed;
        Vector3 prePos = prePoint.point;
        while (true)
        { 
            Vector3 newPos = this.transform.TransformPoint(nodes[prePoint.nextIndex]);
            float dis = Vector3.Distance(prePoint.point, newPos);
            if (delta_dis <= dis)
            {
                prePoint.point = Vector3.MoveTowards(prePoint.point, newPos, delta_dis);
                prePoint.preTime += deltaTime;		
				if(prePoint.point - prePos != Vector3.zero){
					// The rotation faces from where this call started to where it ended, and it is
					// left unchanged when the point did not move.
					prePoint.rotation = Quaternion.LookRotation (prePoint.point - prePos, this.transform.up);
				}						

                break;
            }
            else
            {
                delta_dis -= dis;
                prePoint.point = newPos;
                // At the final node the move stops even if distance remains, and isLastIndex tells
                // the caller that the path has ended.
                if (prePoint.nextIndex == nodes.Count - 1)
                {
                    prePoint.preTime += deltaTime;
                    prePoint.isLastIndex = true;
                    break;
                }
                prePoint.nextIndex = Mathf.Clamp(prePoint.nextIndex + 1, 0, nodes.Count - 1);
            }
        }
        return prePoint;
    }

    public Quaternion getQuaternion(float percent)
    {
        if (!isSetup)
        {
            Setup();
        }
        return mSplineInterp.GetQuaternionAtTime(percent * Duration);

    }
    public Quaternion GetQuaternionAtTime(float time)
    {
        if (!isSetup)
        {
            Setup();
        }
        return mSplineInterp.GetQuaternionAtTime(time);
    }
}

[System.Serializable]
public class SplinePoint
{
	public Vector3 point;
	public Quaternion rotation;
	/// <summary>
	/// Index of the node the point is currently heading toward.
	/// </summary>
	public int nextIndex;
	/// <summary>
	/// Sum of deltaTime added each time GetNextPoint returns.
	/// </summary>
	public float preTime;
	public bool isLastIndex;
	public Vector3 forward;
}
