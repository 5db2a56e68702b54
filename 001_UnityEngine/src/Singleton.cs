/// <summary>
/// Plain C# singleton: the first read of Instance makes the one T, later reads give the same one.
/// </summary>
public class Singleton<T> where T : class, new()
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
