/// <summary>
/// Two card states, and Positive (0) is the default value.
/// </summary>
public enum CardState
{
	Positive = 0,
	Negative = 1
}
