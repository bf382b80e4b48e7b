using System;

namespace Common.Model
{
    [Serializable]
    public class ItemModel : Models
    {
    }
}
