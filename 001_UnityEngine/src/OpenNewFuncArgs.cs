/// <summary>
/// Game event of the OpenNewFunc type carrying one teacher open-function type value.
/// </summary>
public class OpenNewFuncArgs : GameEvent
{
    public ETeacherOpenFunctionType m_type;

    public OpenNewFuncArgs(ETeacherOpenFunctionType type) : base(EEventType.OpenNewFunc)
    {
        m_type = type;
    }
}
