namespace Common.Enum
{
    /// <summary>
    /// Main type of a bus message; None is the zero value that ServerFunction pads with.
    /// </summary>
    public enum MsgType
    {
        None,
        Broadcast,
        ServerFunction
    }
}
