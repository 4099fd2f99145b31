/// <summary>
/// Lazy singleton: GetInstance builds the one instance on first call.
/// </summary>
public class BaseSingle<T> where T : class, new()
{
    private static readonly object sync = new object();
    private static T instance;

    public static T GetInstance()
    {
        lock (sync)
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
