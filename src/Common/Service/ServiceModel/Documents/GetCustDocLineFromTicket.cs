/*
 * The request names a till ticket by date, CashCode and TicketNo and adds the User and the
 * NotaCredito flag. The response returns an array of DocumentLinesModel, or an exception and a
 * code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for customer-document lines taken from a till ticket, found by date, till and number.
    /// </summary>
    [Serializable]
    public class GetCustDocLineFromTicketRequest : IReturn<GetCustDocLineFromTicketResponse>
    {
        /// <summary>
        /// CashCode is an int, unlike the long CashID of GetTicketsFromCashDatetimeRequest.
        /// TicketNo is a string, so a ticket number keeps any leading zeros or letters as written.
        /// </summary>
        public GetCustDocLineFromTicketRequest(DateTime date, int cashCode, string ticketNo, string user, bool notaCredito)
        {
            Date = date;
            CashCode = cashCode;
            TicketNo = ticketNo;
            User = user;
            NotaCredito = notaCredito;
        }
        public DateTime Date { get; set; }
        public int CashCode { get; set; }
        public string TicketNo { get; set; }
        public string User { get; set; }
        public bool NotaCredito { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetCustDocLineFromTicketResponse : ResponseModel
    {
        /// <summary>
        /// An empty array is still non-null and gives true to the base; only a null array gives
        /// false.
        /// </summary>
        public GetCustDocLineFromTicketResponse(DocumentLinesModel[] currModels)
            : base(currModels != null)
        {
            DocumentLinesModels = currModels;
        }

        public GetCustDocLineFromTicketResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentLinesModel[] DocumentLinesModels { get; set; }
    }
}
