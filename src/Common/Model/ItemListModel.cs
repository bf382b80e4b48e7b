using System;

namespace Common.Model
{
    [Serializable]
    public class ItemListModel : Models
    {
    }
}
