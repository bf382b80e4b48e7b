/*
 * Request and response pair for listing item reference views by a ViewItemReferenceFilter; the
 * response holds the matching ViewItemReferenceModel array, and both classes share one namespace.
 */
using System;
using Common.Model.Filter;
using Common.Model.View;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the list of item reference views that match a filter.
    /// </summary>
    [Serializable]
    public class GetViewItemReferencesRequest : IReturn<GetViewItemReferencesResponse>
    {
        public GetViewItemReferencesRequest(ViewItemReferenceFilter filter)
        {
            Filter = filter;
        }
        public ViewItemReferenceFilter Filter { get; set; }
    }


    [Serializable]
    public class GetViewItemReferencesResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true for any non-null array, empty included; a null array gives false
        /// and leaves ViewItemReferenceModels null.
        /// </summary>
        public GetViewItemReferencesResponse(ViewItemReferenceModel[] viewItemReferenceModels)
            : base(viewItemReferenceModels != null)
        {
            ViewItemReferenceModels = viewItemReferenceModels;
        }

        public GetViewItemReferencesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ViewItemReferenceModel[] ViewItemReferenceModels { get; set; }
    }
}
