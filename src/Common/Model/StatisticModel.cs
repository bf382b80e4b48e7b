using System;

namespace Common.Model
{
    [Serializable]
    public class StatisticModel : Models
    {
    }
}
