/*
 * Request and response pair for listing meat control rows by a ViewMeatControlFilter; IReturn
 * tells ServiceStack clients to expect GetViewMeatControlsResponse, which holds a
 * ViewMeatControlModel array.
 */
using System;
using Common.Model.Filter;
using Common.Model.View;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the list of meat control rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewMeatControlsRequest : IReturn<GetViewMeatControlsResponse>
    {
        public GetViewMeatControlsRequest(ViewMeatControlFilter filter)
        {
            Filter = filter;
        }
        public ViewMeatControlFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewMeatControlsResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true for any non-null array, even an empty one; a null array gives
        /// false and leaves ViewMeatControlModels null.
        /// </summary>
        public GetViewMeatControlsResponse(ViewMeatControlModel[] viewMeatControlModels)
            : base(viewMeatControlModels != null)
        {
            ViewMeatControlModels = viewMeatControlModels;
        }

        public GetViewMeatControlsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ViewMeatControlModel[] ViewMeatControlModels { get; set; }
    }
}
