using System;

namespace Common.Model
{
    [Serializable]
    public class ItemValueLeadgerEntryModel : Models
    {
    }
}
