/*
 * Request and response pair for listing item views by a ViewItemFilter; IReturn links the request
 * to GetViewItemsResponse, which carries a ViewItemModel array.
 */
using System;
using Common.Model.Filter;
using Common.Model.View;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the list of item views that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewItemsRequest : IReturn<GetViewItemsResponse>
    {
        public GetViewItemsRequest(ViewItemFilter filter)
        {
            Filter = filter;
        }
        public ViewItemFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewItemsResponse : ResponseModel
    {
        /// <summary>
        /// An empty array still gives true to ResponseModel; only null gives false and leaves
        /// ViewItemModels null.
        /// </summary>
        public GetViewItemsResponse(ViewItemModel[] viewItemModels)
            : base(viewItemModels != null)
        {
            ViewItemModels = viewItemModels;
        }

        public GetViewItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ViewItemModel[] ViewItemModels { get; set; }
    }
}
