/// <summary>
/// Parameterless callback type used by SkillTimer and TimingCallbackMap.
/// </summary>
public delegate void TimerCallback();
