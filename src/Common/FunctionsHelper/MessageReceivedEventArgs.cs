/*
 * Event arguments wrapping one MsgModels; MsgType and MsgSubType are read through from it on each
 * access, so they throw if it is null.
 */
using Common.Model;
using System;

namespace Common.FunctionsHelper
{
    public class MessageReceivedEventArgs : EventArgs
    {
        public MsgModels MsgModels { get; private set; }
        public Common.Enum.MsgType MsgType => MsgModels.MsgType;
        public Common.Enum.MsgSubType MsgSubType => MsgModels.MsgSubType;

        public MessageReceivedEventArgs(MsgModels msgModels)
        {
            MsgModels = msgModels;
        }
    }
}
