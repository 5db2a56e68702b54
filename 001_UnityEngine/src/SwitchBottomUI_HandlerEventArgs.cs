/// <summary>
/// Game event asking to switch the bottom UI to the given type.
/// </summary>
public class SwitchBottomUI_HandlerEventArgs : GameEvent
{
    public EUIBottomType m_type;
    public SwitchBottomUI_HandlerEventArgs(EUIBottomType type) : base(EEventType.SwitchBottomUI)
    {
        m_type = type;
    }
}
