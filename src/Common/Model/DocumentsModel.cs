using System;

namespace Common.Model
{
    [Serializable]
    public class DocumentsModel : Models
    {
    }
}
