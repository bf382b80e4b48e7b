/*
 * An empty enum whose only value without a cast is zero.
 */
namespace Common.Enum
{
    public enum StatisticType
    {
    }
}
