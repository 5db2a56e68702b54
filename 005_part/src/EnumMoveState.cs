/// <summary>
/// Five movement state values, with None listed first and therefore zero.
/// </summary>
public enum EnumMoveState
{
	None,
	MovingPrepare,
	Moving,
	StopPrepare,
	Stop
}
