/*
 * Fetches one till sale ticket by its long ID and returns it as a DocumentsModel, the same model
 * type used for documents, or an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the till sale ticket with the given ID.
    /// </summary>
    [Serializable]
    public class GetSellCashTicketRequest : IReturn<GetSellCashTicketResponse>
    {
        public GetSellCashTicketRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetSellCashTicketResponse : ResponseModel
    {
        /// <summary>
        /// DocumentsModel is set even when currModel is null, and the base flag is currModel !=
        /// null.
        /// </summary>
        public GetSellCashTicketResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        public GetSellCashTicketResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
