/*
 * An import record adding only a document number as text.
 */
using System;

namespace Common.Model.Imports
{
    [Serializable]
    public class ImportModel : Models
    {
        public string DocumentNo { get; set; }
    }
}
