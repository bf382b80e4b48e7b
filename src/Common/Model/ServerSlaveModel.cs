/*
 * Serializable record carrying an array of entity IDs on top of the base fields.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ServerSlaveModel : Models
    {
        public long[] EntityIDs { get; set; }
    }
}
