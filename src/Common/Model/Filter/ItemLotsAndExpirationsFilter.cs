/*
 * Only the inherited page and size; no criteria of its own.
 */
using System;

namespace Common.Model.Filter
{
    [Serializable]
    public class ItemLotsAndExpirationsFilter : PagedFilter
    {
    }
}
