using System;

namespace Common.FunctionsHelper
{
    /// <summary>
    /// Exposes the message subtypes and types, a Functions value, and GetModels taking a MsgModels
    /// instance.
    /// </summary>
    public interface IServerFunction
    {
        Common.Enum.MsgSubType[] MsgSubTypes { get; }
        Common.Enum.MsgType[] MsgTypes { get; }
        Common.Enum.Functions Function { get; }

        void GetModels(MsgModels msgModel);
    }
}
