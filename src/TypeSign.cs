/// <summary>
/// Kinds of talent card sign.
/// </summary>
public enum TypeSign
{
	POINT = 1,
}
