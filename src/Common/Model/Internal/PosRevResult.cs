using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// The till's answer to a query: the rows it returned.
    /// </summary>
    [Serializable]
    public class PosRevResult<T>
    {
        public T[] Result { get; set; }
    }
}
