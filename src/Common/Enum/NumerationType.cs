/*
 * The first four names match DocumentType's first four, values 0 to 3.
 */
namespace Common.Enum
{
    public enum NumerationType
    {
        InvoiceBuy,
        WarehouseMovement,
        InternalCashMovement,
        CashTransaction,
        SellPromo,
        ItemList,
        Order
    }
}
