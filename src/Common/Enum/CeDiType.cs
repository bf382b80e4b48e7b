/*
 * Declares no members; a variable of this type defaults to zero.
 */
namespace Common.Enum
{
    public enum CeDiType
    {
    }
}
