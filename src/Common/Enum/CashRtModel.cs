/*
 * An enum with no named members, so only its zero value exists.
 */
namespace Common.Enum
{
    public enum CashRtModel
    {
    }
}
