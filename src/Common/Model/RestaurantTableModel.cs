using System;

namespace Common.Model
{
    [Serializable]
    public class RestaurantTableModel : Models
    {
    }
}
