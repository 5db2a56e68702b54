/// <summary>
/// Delegate type receiving a single bool success flag and returning nothing.
/// </summary>
public delegate void SkillCreationOnEnd(bool isSuccess);
