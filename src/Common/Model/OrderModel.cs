using System;

namespace Common.Model
{
    [Serializable]
    public class OrderModel : Models
    {
    }
}
