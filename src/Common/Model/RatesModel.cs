using System;

namespace Common.Model
{
    [Serializable]
    public class RatesModel : Models
    {
    }
}
