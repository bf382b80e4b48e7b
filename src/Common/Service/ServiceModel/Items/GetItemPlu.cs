/*
 * Resolves a parsed scale barcode: the request carries an already parsed ParseCodePluModel and a
 * price group ID, and the reply returns an ItemModel, passing whether it is non-null to
 * ResponseModel. The request sits in the Common.Service.ServiceModel.Request.Items namespace,
 * unlike its reply, so callers import both namespaces.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;
using StandardHelper.Helper;

namespace Common.Service.ServiceModel.Request.Items
{
    /// <summary>
    /// Request for the item that a parsed scale barcode (PLU) names, priced in a price group.
    /// </summary>
    [Serializable]
    public class GetItemPluRequest : IReturn<GetItemPluResponse>
    {
        /// <summary>
        /// The parsed model is stored as given without checks and may be null.
        /// </summary>
        public GetItemPluRequest(ParseCodePluModel parseCodePluModel, long priceGroupId)
        {
            ParseCodePluModel = parseCodePluModel;
            PriceGroupID = priceGroupId;
        }
        public ParseCodePluModel ParseCodePluModel { get; set; }
        public long PriceGroupID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemPluResponse : ResponseModel
    {
        public GetItemPluResponse(ItemModel itemModel)
            : base(itemModel != null)
        {
            ItemModel = itemModel;
        }

        public GetItemPluResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel ItemModel { get; set; }
    }
}
