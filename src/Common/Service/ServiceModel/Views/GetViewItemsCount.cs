/*
 * Request and response pair for counting item views that match a ViewItemFilter, the same filter
 * type the list request uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the number of item views that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewItemsCountRequest : IReturn<GetViewItemsCountResponse>
    {
        public GetViewItemsCountRequest(ViewItemFilter filter)
        {
            Filter = filter;
        }
        public ViewItemFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewItemsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel; 9 gives Count 9 and true.
        /// </summary>
        public GetViewItemsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetViewItemsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
