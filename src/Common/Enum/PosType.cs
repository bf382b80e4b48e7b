/*
 * Declares an enum with no members; only zero can be named.
 */
namespace Common.Enum
{
    public enum PosType
    {
    }
}
