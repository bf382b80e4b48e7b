namespace StandardHelper.Enum
{
    public enum PrinterConnectionType
    {
        Share
    }
}
