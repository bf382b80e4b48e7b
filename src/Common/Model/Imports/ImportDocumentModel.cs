using System;

namespace Common.Model.Imports
{
    [Serializable]
    public class ImportDocumentModel : Models
    {
    }
}
