/*
 * Four logging levels in declared order None, CriticalOnly, Debug, All, valued 0 to 3.
 */
namespace Analytics
{
    public enum LogLevel
    {
        None,
        CriticalOnly,
        Debug,
        All,
    }
}
