/// <summary>
/// Options for spline end points, orientation mode and wrap mode.
/// </summary>
public enum eEndPointsMode
{
		AUTO,
		AUTOCLOSED,
		EXPLICIT
}

public enum eOrientationMode
{
		NODE,
		TANGENT
}

public enum eWrapMode
{
		ONCE,
		LOOP
}
