/*
 * Wraps the document-related server operations for the client, one method per operation, in this
 * part of the partial class Service. Each method builds a request object from its arguments, or
 * takes one ready-made, and sends it through `_service.EncryptedClient.Post`. It then returns the
 * response or a single field of it. Most methods catch any exception, log it with `Logger.Error`
 * and return a neutral value instead: null, 0, an empty array or an error-bearing response. Four
 * methods have no catch, so their exceptions reach the caller. The only state used is `_service`
 * and, for reverting, the globally held user.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Documents;
using Common.Service.ServiceModel.Documents.Request;
using Common.Service.ServiceModel.Documents.Response;
using System;

namespace Client.Services
{
    public partial class Service
    {
        /// <summary>
        /// A null return only tells the caller that the call threw. The exception itself is logged
        /// and not passed on, so its cause is not visible here.
        /// </summary>
        public GetDocumentsResponse GetDocuments(DocumentsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetDocumentsRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// `withLine` is forwarded unchanged into the request; this method adds no logic of its
        /// own.
        /// </summary>
        public GetDocumentResponse GetDocument(long documentId,bool withLine)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetDocumentRequest(documentId, withLine));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public int GetDocumentsCount(DocumentsFilter filter)
        {
            try
            {
                // If `Post` returns null, reading `Count` throws inside the try, so that case also
                // ends in the catch and yields 0.
                var requestResult = _service.EncryptedClient.Post(new GetDocumentsCountRequest(filter));
                return requestResult.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // A failure and a filter with no matches both come back as 0, so callers cannot
                // tell them apart.
                return 0;
            }
        }
        public AddOrUpdateDocumentsResponse AddOrUpdateDocument(DocumentsModel model)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdateDocumentsRequest(model));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Posts the whole model, not just its id, so the server receives whatever state the caller
        /// has filled in.
        /// </summary>
        public ConfirmedDocumentResponse ConfirmDoc(DocumentsModel model)
        {
            try
            {
                return _service.EncryptedClient.Post(new ConfirmedDocumentRequest(model));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// The id array is passed as is; an empty or null array is not checked here and goes
        /// straight into the request.
        /// </summary>
        public DeleteDocumentsResponse DeleteDocuments(long[] documntIds)
        {
            try
            {
                return _service.EncryptedClient.Post(new DeleteDocumentsRequest(documntIds));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public RevertDocumentsResponse RevertDocuments(long[] documntIds)
        {
            try
            {
                // The user is read from the `GlobalProperty` singleton at the moment of the call,
                // so it reflects whoever is logged in then, not when the ids were chosen.
                return _service.EncryptedClient.Post(new RevertDocumentsRequest(documntIds, Common.GlobalProperties.GlobalProperty.Instance().User));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public int GetDocumentLinesCount(DocumentLinesFilter filter)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetDocumentLinesCountRequest(filter));
                return requestResult.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }
        public GetDocumentLinesResponse GetDocumentLines(DocumentLinesFilter filter)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetDocumentLinesRequest(filter));
                return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the methods above, this one has no try/catch, so network or server exceptions
        /// propagate to the caller, who must handle them.
        /// </summary>
        public LoadDocLineResponse LoadDocLine(long docId ,long suppId,string documentNo, DateTime? date)
        {
            return _service.EncryptedClient.Post(new LoadDocLineRequest(docId,suppId, documentNo,  date));

        }
        /// <summary>
        /// Also has no catch; `user` is supplied by the caller here, not read from the global user
        /// as in `RevertDocuments`.
        /// </summary>
        public CreateItemListFromDocResponse CreateItemListFromDoc(long[] itemToList, string user ,string documentCode)
        {
            return _service.EncryptedClient.Post(new CreateItemListFromDocRequest(itemToList,user,documentCode));
        }


            /// <summary>
            /// Takes no arguments and has no catch, so any failure surfaces as an exception.
            /// </summary>
            public LoadDocToImportResponse LoadDocToImport()
        {
            return _service.EncryptedClient.Post(new LoadDocToImportRequest());

        }
        /// <summary>
        /// Has no catch; all five values, including the `notaCredito` flag, are forwarded in order
        /// to the request constructor.
        /// </summary>
        public GetCustDocLineFromTicketResponse GetCustDocLineFromTicket(DateTime dateTime,int cashCode, string ticketNo,string user,bool notaCredito)
        {
            return _service.EncryptedClient.Post(new GetCustDocLineFromTicketRequest(dateTime, cashCode, ticketNo,user, notaCredito));

        }

        public Common.Model.Internal.BooleanResponse CanDeleteDocument(long docId)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new CanDeleteDocumentRequest(docId));
                // Returns only the `BoolRes` part of the response, not the whole response object.
                return requestResult.BoolRes;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // On failure it returns a `BooleanResponse` built from the exception instead of
                // null, so this path never hands the caller a null.
                return new Common.Model.Internal.BooleanResponse(ex);
            }
        }

        public string[] GetTicketsFromCashDatetime(DateTime date, long cashId, long? customerID)
        {
            try
            {
                // `customerID` is nullable and forwarded as is, so a null value reaches the
                // request unchanged.
                var requestResult = _service.EncryptedClient.Post(new GetTicketsFromCashDatetimeRequest(date, cashId, customerID));
                return requestResult.Tickets;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Returns an empty array rather than null on failure, so callers can iterate over
                // the result without a null check.
                return Array.Empty<string>();
            }
        }
        public GetStatisticsResponse GetStatistics(Common.Enum.StatisticType statisticType,DateTime? fromDate,DateTime? toDate, StatisticsFilter statisticsFilter)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetStatisticsRequest(statisticType,fromDate,toDate, statisticsFilter));
                return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public GetInventaryItemsResponse GetInventaryItems()
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetInventaryItemsRequest());
                return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// The caller builds the request, so this method only adds the exception handling.
        /// </summary>
        public GetDocumentXmlResponse GetDocumentXml(GetDocumentXmlRequest GetDocumentXmlRequest)
        {
            try
            {       
                var requestResult = _service.EncryptedClient.Post(GetDocumentXmlRequest);
                return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Like `GetDocumentXml`, the prebuilt request is posted unchanged.
        /// </summary>
        public CheckCostsDocumentResponse GetCheckCostsDocument(CheckCostsDocumentRequest request)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(request);
                return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public Common.Service.ServiceModel.Documents.GetSummarySuppInvoiceResponse GetSummarySuppInvoice(Common.Model.Filter.DocumentsFilter documentsFilter)
        {       
            try
            {
                return _service.EncryptedClient.Post(new GetSummarySuppInvoiceRequest(documentsFilter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetSummarySuppPackingSlipResponse GetSummarySuppPackingSlip(Common.Model.Filter.DocumentsFilter documentsFilter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSummarySuppPackingSlipRequest(documentsFilter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }


        public GetSummaryCustInvoiceResponse GetSummaryCustInvoice(Common.Model.Filter.DocumentsFilter documentsFilter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSummaryCustInvoiceRequest(documentsFilter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public GetSummaryCustPackingSlipResponse GetSummaryCustPackingSlip(Common.Model.Filter.DocumentsFilter documentsFilter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSummaryCustPackingSlipRequest(documentsFilter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetSummarySellCashBarrierResponse GetSummarySellCashBarrier(Common.Model.Filter.DocumentsFilter documentsFilter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSummarySellCashBarrierRequest(documentsFilter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public DocumentsModel GetDocumentMainDocumentOf(long id, bool withLine)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetDocumentMainDocumentOfRequest(id,withLine));
                // The model is returned only when the response's `Result` flag is true. Otherwise
                // the result is null, which looks the same as the failure path in the catch.
                if (requestResult.Result)
                    return requestResult.DocumentsModel;
                
                return null;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetSellCashTicketResponse GetSellCashTicket(long ticketId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSellCashTicketRequest(ticketId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public ReSendSellToCediResponse ReSendSellToCedi(long documentId)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new ReSendSellToCediRequest(documentId));
               return requestResult;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // On failure it returns a response built from the exception with 0 as its second
                // argument, rather than null.
                return new ReSendSellToCediResponse(ex,0);
            }
        }

    }
}
