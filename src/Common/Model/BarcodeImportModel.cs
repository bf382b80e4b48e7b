using System;

namespace Common.Model
{
    [Serializable]
    public class BarcodeImportModel : Models
    {
    }
}
