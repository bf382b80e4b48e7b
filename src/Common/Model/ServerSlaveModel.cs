using System;

namespace Common.Model
{
    [Serializable]
    public class ServerSlaveModel : Models
    {
    }
}
