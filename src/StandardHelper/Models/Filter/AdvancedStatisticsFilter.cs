/*
 * Adds no members to PagedFilter, so it carries only what PagedFilter defines.
 */
using System;
using Common.Model.Filter;

namespace StandardHelper.Models.Filter
{
    [Serializable]
    public class AdvancedStatisticsFilter : PagedFilter
    {
    }
}
