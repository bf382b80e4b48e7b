using System;

namespace Common.Model
{
    [Serializable]
    public class RestaurantOrderPaymentModel : Models
    {
    }
}
