/*
 * Sends the target DocumentID with a SupplierID, a DocumentNo string and an optional Date, and
 * gets back DocumentLinesModel rows or an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the lines of a supplier document, by number and date, to load into a document.
    /// </summary>
    [Serializable]
    public class LoadDocLineRequest : IReturn<LoadDocLineResponse>
    {
        /// <summary>
        /// Only Date is declared nullable, but DocumentNo can also be null since it is a string,
        /// and the constructor checks neither.
        /// </summary>
        public LoadDocLineRequest(long documentId, long supplierId, string documentNo, DateTime? date)
        {
            DocumentID = documentId;
            SupplierID = supplierId;
            DocumentNo = documentNo;
            Date = date;
        }
        public long DocumentID { get; set; }
        public long SupplierID { get; set; }
        public string DocumentNo { get; set; }
        public DateTime? Date { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class LoadDocLineResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base, and an empty array gives true.
        /// </summary>
        public LoadDocLineResponse(DocumentLinesModel[] currModels)
            : base(currModels != null)
        {
            DocumentLinesModels = currModels;
        }

        public LoadDocLineResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentLinesModel[] DocumentLinesModels { get; set; }
    }
}
