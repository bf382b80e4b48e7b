/*
 * An import record: a document number and an integer row count.
 */
using System;

namespace Common.Model.Imports
{
    [Serializable]
    public class ImportDocumentModel : Models
    {
        public string DocumentNo { get; set; }

        public int Rows { get; set; }
    }
}
