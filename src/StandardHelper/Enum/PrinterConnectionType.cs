namespace StandardHelper.Enum
{
    /// <summary>
    /// How a printer is reached: by address and port, or through a shared printer path.
    /// </summary>
    public enum PrinterConnectionType
    {
        Network,
        Share
    }
}
