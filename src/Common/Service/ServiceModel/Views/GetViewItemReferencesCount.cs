/*
 * Request and response pair for counting item reference views that match a
 * ViewItemReferenceFilter, the filter type the list request also takes.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the number of item reference views that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewItemReferencesCountRequest : IReturn<GetViewItemReferencesCountResponse>
    {
        public GetViewItemReferencesCountRequest(ViewItemReferenceFilter filter)
        {
            Filter = filter;
        }
        public ViewItemReferenceFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewItemReferencesCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel, while 7 gives Count 7 and true,
        /// so a zero Count can mean either.
        /// </summary>
        public GetViewItemReferencesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetViewItemReferencesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
