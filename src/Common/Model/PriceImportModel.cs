using System;

namespace Common.Model
{
    [Serializable]
    public class PriceImportModel : Models
    {
    }
}
