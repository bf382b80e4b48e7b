namespace StandardHelper.Enum
{
    /// <summary>
    /// Ordered from least to most detailed: Logger compares levels with &lt;.
    /// </summary>
    public enum LoggerLevel
    {
        Release,
        Debug,
        Verbose
    }
}
