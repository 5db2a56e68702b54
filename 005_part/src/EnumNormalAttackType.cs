/// <summary>
/// Normal attack kinds Close and Far, plus None at zero.
/// </summary>
public enum EnumNormalAttackType
{
	None,
	Close,
	Far
}
