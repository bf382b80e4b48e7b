/*
 * An enum left without members; its default is the unnamed zero.
 */
namespace Common.Enum
{
    public enum Functions
    {
    }
}
