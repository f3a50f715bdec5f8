/// <summary>
/// The figures of the current run; without this attribute, Unity won't serialize these fields.
/// </summary>
[System.Serializable]
public class PlayerAttribute
{
	public int CurCoin;
	public float CurScore;
	public float CurDistance;
	public int resurrectConsumed;

	public void ResetAttribute()
	{
		CurCoin = 0;
		CurScore = 0;
		CurDistance = 0;
		resurrectConsumed = 0;
	}
}
