/// <summary>
/// Delegate type taking one FSMStateBase argument and returning nothing.
/// </summary>
public delegate void ChangeState(FSMStateBase state);
