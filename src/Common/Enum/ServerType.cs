/*
 * No values are listed here, so every variable starts at zero.
 */
namespace Common.Enum
{
    public enum ServerType
    {
    }
}
