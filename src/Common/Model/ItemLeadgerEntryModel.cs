using System;

namespace Common.Model
{
    [Serializable]
    public class ItemLeadgerEntryModel : Models
    {
    }
}
