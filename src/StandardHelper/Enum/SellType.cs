/*
 * Three selling modes; Price, being zero, is the default SellType value.
 */
namespace StandardHelper.Enum
{
    public enum SellType
    {
        Price,
        Weight,
        Dependent
    }
}
