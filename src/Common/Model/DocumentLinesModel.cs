/*
 * One document line: long links to a document and an item, plus quantity and amount.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class DocumentLinesModel : Models
    {
        public long DocumentID { get; set; }

        public long ItemID { get; set; }

        public double Quantity { get; set; }

        public double Amount { get; set; }
    }
}
