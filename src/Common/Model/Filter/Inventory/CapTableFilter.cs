/*
 * Lives in the Inventory namespace but pages exactly like PagedFilter.
 */
using System;
using Common.Model.Filter;

namespace Common.Model.Filter.Inventory
{
    [Serializable]
    public class CapTableFilter : PagedFilter
    {
    }
}
