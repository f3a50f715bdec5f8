/// <summary>
/// Direction values for swipe and click input, and the languages a label can use.
/// </summary>
public enum Gesture
{
    none,
    up,
    down,
    left,
    right,
    click
}

public enum LabelLanguage
{
    english,
    chinese,
    korea,
    japanese,
    russia,
    spain
}
