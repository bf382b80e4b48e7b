/*
 * An empty enum: no named values, only the default zero remains.
 */
namespace Common.Enum
{
    public enum DocumentLineType
    {
    }
}
