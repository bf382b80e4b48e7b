using System;

namespace Common.Model
{
    [Serializable]
    public class ItemBulkUpdateModel : Models
    {
    }
}
