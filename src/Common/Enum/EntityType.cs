/*
 * No members are declared, so zero is its only meaningful value.
 */
namespace Common.Enum
{
    public enum EntityType
    {
    }
}
