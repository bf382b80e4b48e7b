/*
 * Two states; Disabled is zero, so ItemsFilter.ItemsState starts as Disabled.
 */
namespace Common.Enum
{
    public enum ItemsState
    {
        Disabled,
        Both
    }
}
