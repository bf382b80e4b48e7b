using System;

namespace Common.Model
{
    [Serializable]
    public class DocumentLinesModel : Models
    {
    }
}
