/*
 * Request and response pair for fetching one item view, both in the ViewMeatControl namespace. The
 * request holds three optional lookup keys, ID, CodeInt and Barcode, plus an optional price group
 * ID, and the response wraps one ViewItemModel.
 */
using System;
using Common.Model.View;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the view of a single item, found by ID, internal code or barcode, priced in a price group.
    /// </summary>
    [Serializable]
    public class GetViewItemRequest : IReturn<GetViewItemResponse>
    {
        /// <summary>
        /// Every argument is stored as given and any may be null; this constructor does not check
        /// that at least one lookup key is set.
        /// </summary>
        public GetViewItemRequest(long? id, string codeInt, string barcode, long? priceGroupId)
        {
            ID = id;
            CodeInt = codeInt;
            Barcode = barcode;
            PriceGroupID = priceGroupId;
        }
        public long? ID { get; set; }
        public string CodeInt { get; set; }
        public string Barcode { get; set; }
        public long? PriceGroupID { get; set; }
    }


    [Serializable]
    public class GetViewItemResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only when a view model comes back; null gives false.
        /// </summary>
        public GetViewItemResponse(ViewItemModel viewItemModel)
            : base(viewItemModel != null)
        {
            ViewItemModel = viewItemModel;
        }

        public GetViewItemResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ViewItemModel ViewItemModel { get; set; }
    }
}
