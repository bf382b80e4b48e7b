/*
 * Request and response pair for fetching one item reference view within a supplier. The request
 * names the supplier, an optional warehouse, and four optional text keys, Reference, CodeInt,
 * Barcode and Description; the response wraps one ViewItemReferenceModel.
 */
using System;
using Common.Model.View;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Views.ViewMeatControl
{
    /// <summary>
    /// Request for the item view of a supplier reference, found by reference, internal code, barcode or description.
    /// </summary>
    [Serializable]
    public class GetViewItemReferenceRequest : IReturn<GetViewItemReferenceResponse>
    {
        /// <summary>
        /// SupplierID is a non-nullable long, so every request names a supplier, while WarehouseID
        /// and the four strings may each be null and are stored unchecked.
        /// </summary>
        public GetViewItemReferenceRequest(long supplierId, long? warehouseId, string reference, string codeInt, string barcode, string description)
        {
            SupplierID = supplierId;
            WarehouseID = warehouseId;
            Reference = reference;
            CodeInt = codeInt;
            Barcode = barcode;
            Description = description;
        }
        public long SupplierID { get; set; }
        public long? WarehouseID { get; set; }
        public string Reference { get; set; }
        public string CodeInt { get; set; }
        public string Barcode { get; set; }
        public string Description { get; set; }
    }


    [Serializable]
    public class GetViewItemReferenceResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel and leaves ViewItemReferenceModel null; any
        /// model passes true.
        /// </summary>
        public GetViewItemReferenceResponse(ViewItemReferenceModel viewItemReferenceModel)
            : base(viewItemReferenceModel != null)
        {
            ViewItemReferenceModel = viewItemReferenceModel;
        }

        public GetViewItemReferenceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ViewItemReferenceModel ViewItemReferenceModel { get; set; }
    }
}
