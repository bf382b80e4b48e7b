/*
 * Pairs a request holding one document ID with its response. IReturn ties the request to
 * CanDeleteDocumentResponse, so a typed ServiceStack client knows which type to deserialize. The
 * response holds either the BooleanResponse answer or an exception with a code.
 */
using System;
using Common.Model.Internal;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that asks whether the document with the given ID may be deleted.
    /// </summary>
    [Serializable]
    public class CanDeleteDocumentRequest : IReturn<CanDeleteDocumentResponse>
    {
        public CanDeleteDocumentRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class CanDeleteDocumentResponse : ResponseModel
    {
        /// <summary>
        /// The flag handed to the base is just boolRes != null, so a null answer gives false and
        /// leaves BoolRes null.
        /// </summary>
        public CanDeleteDocumentResponse(BooleanResponse boolRes)
            : base(boolRes != null)
        {
            BoolRes = boolRes;
        }

        public CanDeleteDocumentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public BooleanResponse BoolRes { get; set; }
    }
}
