/// <summary>
/// Four lifecycle values; Start is first and zero, None is last.
/// </summary>
public enum SkillCreationLifeCycle
{
	Start,
	Update,
	End,
	None
}
