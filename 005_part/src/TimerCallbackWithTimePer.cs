/// <summary>
/// Callback type receiving SkillTimer's progress ratio m_curTimePer as a float.
/// </summary>
public delegate void TimerCallbackWithTimePer(float curTimePer);
