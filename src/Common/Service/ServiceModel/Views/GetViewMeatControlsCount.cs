/*
 * Request and response pair for counting meat control rows that match a ViewMeatControlFilter, the
 * filter type the list request also uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the number of meat control rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewMeatControlsCountRequest : IReturn<GetViewMeatControlsCountResponse>
    {
        public GetViewMeatControlsCountRequest(ViewMeatControlFilter filter)
        {
            Filter = filter;
        }
        public ViewMeatControlFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewMeatControlsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel, while 20 gives Count 20 and
        /// true, so Count alone cannot tell missing from zero.
        /// </summary>
        public GetViewMeatControlsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetViewMeatControlsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
