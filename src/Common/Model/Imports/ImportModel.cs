using System;

namespace Common.Model.Imports
{
    [Serializable]
    public class ImportModel : Models
    {
    }
}
