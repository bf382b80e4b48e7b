/*
 * Asks for the ticket numbers of one till on one date and returns them as strings. CustomerID is
 * nullable, so null leaves the customer unset rather than sending 0.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the ticket numbers of a till on a date, optionally of one customer only.
    /// </summary>
    [Serializable]
    public class GetTicketsFromCashDatetimeRequest : IReturn<GetTicketsFromCashDatetimeResponse>
    {
        /// <summary>
        /// Date is a full DateTime, so any time part the caller includes is sent along with the
        /// date.
        /// </summary>
        public GetTicketsFromCashDatetimeRequest(DateTime date, long cashId, long? customerId)
        {
            Date = date;
            CashID = cashId;
            CustomerID = customerId;
        }
        public DateTime Date { get; set; }
        public long CashID { get; set; }
        public long? CustomerID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetTicketsFromCashDatetimeResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base; an empty array gives true.
        /// </summary>
        public GetTicketsFromCashDatetimeResponse(string[] tickets)
            : base(tickets != null)
        {
            Tickets = tickets;
        }

        public GetTicketsFromCashDatetimeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string[] Tickets { get; set; }
    }
}
