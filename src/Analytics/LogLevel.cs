/*
 * Serializable log levels in rising order; None is zero, the default value.
 */
namespace Analytics
{
[System.Serializable]
public enum LogLevel
{
    None,
    CriticalOnly,
    Debug,
    All,
}

}
