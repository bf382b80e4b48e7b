/*
 * Sends a SupplierReferenceModel for import. Both types sit in the
 * Common.Service.ServiceModel.SupplierReference namespace, and the reply only forwards a bool, or
 * an exception and code, to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.SupplierReference
{
    /// <summary>
    /// Request that carries supplier references of items to be imported.
    /// </summary>
    [Serializable]
    public class ImportSuppRefRequest : IReturn<ImportSuppRefResponse>
    {
        public ImportSuppRefRequest(SupplierReferenceModel supplierReferenceModel)
        {
            SupplierReferenceModel = supplierReferenceModel;
        }
        public SupplierReferenceModel SupplierReferenceModel { get; set; }
    }


    /// <summary>
    /// There is no payload; the result is only what the constructors pass to the base.
    /// </summary>
    [Serializable]
    public class ImportSuppRefResponse : ResponseModel
    {
        public ImportSuppRefResponse(bool res)
            : base(res)
        {
        }

        public ImportSuppRefResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
