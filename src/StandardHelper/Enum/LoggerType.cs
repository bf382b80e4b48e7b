/*
 * Kinds of log entry: error, warning and info.
 */
namespace StandardHelper.Enum
{
    public enum LoggerType
    {
        Error,
        Warning,
        Info
    }
}
