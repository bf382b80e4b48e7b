/*
 * Looks up one item reference, either by supplier and reference text or by ID. The reply wraps an
 * ItemReferenceModel and stores it in a property named ItemRefModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items
{
    /// <summary>
    /// Request for a single item reference, looked up by supplier and reference text or by its ID.
    /// </summary>
    [Serializable]
    public class GetItemReferenceRequest : IReturn<GetItemReferenceResponse>
    {
        /// <summary>
        /// Leaves ID at 0. For example, (7, "A1") gives SupplierID 7, Reference "A1" and ID 0.
        /// </summary>
        public GetItemReferenceRequest(long supplierId, string reference)
        {
            SupplierID = supplierId;
            Reference = reference;
        }

        /// <summary>
        /// Leaves SupplierID at 0 and Reference null.
        /// </summary>
        public GetItemReferenceRequest(long id)
        {
            ID = id;
        }
        public long SupplierID { get; set; }
        public string Reference { get; set; }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemReferenceResponse : ResponseModel
    {
        /// <summary>
        /// Passes whether the model is non-null to ResponseModel. The property it fills is
        /// ItemRefModel, not ItemReferenceModel.
        /// </summary>
        public GetItemReferenceResponse(ItemReferenceModel itemReferenceModel)
            : base(itemReferenceModel != null)
        {
            ItemRefModel = itemReferenceModel;
        }

        public GetItemReferenceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemReferenceModel ItemRefModel { get; set; }
    }
}
