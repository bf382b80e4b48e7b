/*
 * One electronic price kind, Smarti_Kette, holding zero, the default value.
 */
namespace Common.Enum
{
    public enum ElectronicPriceType
    {
        Smarti_Kette
    }
}
