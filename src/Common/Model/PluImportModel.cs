using System;

namespace Common.Model
{
    [Serializable]
    public class PluImportModel : Models
    {
    }
}
