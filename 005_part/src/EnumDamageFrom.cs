/// <summary>
/// Three damage source values, with None listed first and therefore zero.
/// </summary>
public enum EnumDamageFrom
{
	None,
	Attack,
	Buff
}
