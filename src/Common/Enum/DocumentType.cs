/*
 * Seven document kinds valued by order, so inserting one renumbers later ones.
 */
namespace Common.Enum
{
    public enum DocumentType
    {
        InvoiceBuy,
        WarehouseMovement,
        InternalCashMovement,
        CashTransaction,
        PackingSlipBuy,
        InvoiceSell,
        PackingSlipSell
    }
}
