/*
 * Pairs a code with a barcode, both held as plain text.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class BarcodeImportModel : Models
    {
        public string Code { get; set; }

        public string Barcode { get; set; }
    }
}
