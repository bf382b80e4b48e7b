using System;

namespace Common.Model
{
    [Serializable]
    public class PaymentsModel : Models
    {
    }
}
