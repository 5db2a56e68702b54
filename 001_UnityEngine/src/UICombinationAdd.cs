/// <summary>
/// Plus sign placed between combination icons; it adds no behaviour.
/// </summary>
public class UICombinationAdd : UIPrefab
{

}
