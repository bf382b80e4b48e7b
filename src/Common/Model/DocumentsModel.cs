/*
 * A document header with type, number, date and total; CustomerID and MainDocumentID are nullable,
 * so a document may have neither.
 */
using System;
using Common.Enum;

namespace Common.Model
{
    [Serializable]
    public class DocumentsModel : Models
    {
        public DocumentType Type { get; set; }

        public string Number { get; set; }

        public DateTime Date { get; set; }

        public long CashID { get; set; }

        public long? CustomerID { get; set; }

        public long? MainDocumentID { get; set; }

        public double Total { get; set; }

        public bool Confirmed { get; set; }
    }
}
