using System;

namespace Common.Model.Filter
{
    /// <summary>
    /// Base of the filters: the page a list asks for, counted from 0, and its size.
    /// </summary>
    [Serializable]
    public class PagedFilter
    {
        public int CurrentPage { get; set; }

        public int ItemsPerPage { get; set; }
    }
}
