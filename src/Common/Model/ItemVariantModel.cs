using System;

namespace Common.Model
{
    [Serializable]
    public class ItemVariantModel : Models
    {
    }
}
