using System.Collections.Generic;

namespace VisualApplicationFramework.Controls.Virtualization
{
    /// <summary>
    /// Source of the rows of a NewVirtualCollection: the total count and one page at a time.
    /// </summary>
    public interface IItemsProvider<T>
    {
        int FetchCount();

        IList<T> FetchRange(int startIndex, int count);
    }
}
