/*
 * Plain serializable carrier for one item's shelf label values: codes, description, prices,
 * discounts, stock, unit of measure, promotion window and total. It has no logic, so each value is
 * what its producer set; Plu and both promotion dates are nullable, so an item may have no PLU or
 * no promotion period.
 */
using System;

namespace StandardHelper.Models.Internal
{
    /// <summary>
    /// One item as a shelf label shows it.
    /// </summary>
    [Serializable]
    public class ItemForElectronicPriceModel
    {
        public string ItemCode { get; set; }

        public string Description { get; set; }

        public double FinalPrice { get; set; }

        public double DiscountVal { get; set; }

        public double DiscountPerc { get; set; }

        public double UnitPrice { get; set; }

        public double Stock { get; set; }

        public string Ean { get; set; }

        public string UM { get; set; }

        public double FinalPriceForUM { get; set; }

        public double UnitPriceForUM { get; set; }

        public int? Plu { get; set; }

        public string EanList { get; set; }

        public DateTime? FromPromoDisc { get; set; }

        public DateTime? ToPromoDisc { get; set; }

        public string PromoType { get; set; }

        public double TotalPrice { get; set; }
    }
}
