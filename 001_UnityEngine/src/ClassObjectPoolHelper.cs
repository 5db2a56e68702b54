/// <summary>
/// Declares a UnitySingleton with no members of its own.
/// </summary>
public class ClassObjectPoolHelper : UnitySingleton<ClassObjectPoolHelper>
{
}
