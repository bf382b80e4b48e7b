namespace Common.Enum
{
    /// <summary>
    /// Sub-type of a bus message; each name begins with the MsgType it belongs to.
    /// </summary>
    public enum MsgSubType
    {
        None,
        ServerFunctionStart,
        ServerFunctionInServer,
        ServerFunctionError,
        ServerFunctionStop
    }
}
