/// <summary>
/// Camp sides and cell contents, both numbered implicitly from 0.
/// </summary>
public enum CampType
{
	friend,
	Neutral,
	Enemy
}

public enum CellStatus
{
	Empty,
	Friend,
	Neutral,
	Enemy,
	Building,
	Trap
}
