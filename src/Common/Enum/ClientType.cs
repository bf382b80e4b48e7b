/*
 * A single client kind, Desktop, which is also the zero default.
 */
namespace Common.Enum
{
    public enum ClientType
    {
        Desktop
    }
}
