/*
 * Three channel names, numbered 0 to 2 in their declared order.
 */
namespace Common.Enum
{
    public enum ChannelsComunication
    {
        Token,
        License,
        ExpirationLicenseBetween
    }
}
