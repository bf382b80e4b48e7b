using System;

namespace Common.Model
{
    [Serializable]
    public class PaymentsLeadgerEntryModel : Models
    {
    }
}
