/*
 * A serializable customer record: name, address parts and VAT number, all plain strings with no
 * checks.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class CustomerModel : Models
    {
        public string Customer { get; set; }

        public string Address { get; set; }

        public string PostalCode { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string VatNumber { get; set; }
    }
}
