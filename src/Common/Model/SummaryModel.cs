using System;

namespace Common.Model
{
    [Serializable]
    public class SummaryModel : Models
    {
    }
}
