using System.Collections.Generic;
using System.Linq;

namespace Common.Enum
{
    public static class MsgTypeExtention
    {
        /// <summary>
        /// The sub-types of a main type: those whose name begins with the main type's name.
        /// </summary>
        public static IEnumerable<MsgSubType> GetSubMsgByMsgType(this MsgType msgType)
        {
            return System.Enum.GetValues(typeof(MsgSubType)).Cast<MsgSubType>()
                .Where(s => s != MsgSubType.None && s.ToString().StartsWith(msgType.ToString()));
        }
    }
}
