/*
 * Serializable record carrying one text message beside the base ID fields.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ServerMsgModel : Models
    {
        public string Message { get; set; }
    }
}
