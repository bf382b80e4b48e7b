/*
 * Where log output goes: the system event log or a file.
 */
namespace StandardHelper.Enum
{
    public enum LoggerDest
    {
        EventLog,
        File
    }
}
