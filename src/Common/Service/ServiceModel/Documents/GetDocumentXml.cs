/*
 * Requests the XML text for a document ID and returns it as a string, or an exception with a code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the XML of the document with the given ID.
    /// </summary>
    [Serializable]
    public class GetDocumentXmlRequest : IReturn<GetDocumentXmlResponse>
    {
        public GetDocumentXmlRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentXmlResponse : ResponseModel
    {
        /// <summary>
        /// The check is xml != null, so an empty string still gives true to the base.
        /// </summary>
        public GetDocumentXmlResponse(string xml)
            : base(xml != null)
        {
            Xml = xml;
        }

        public GetDocumentXmlResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string Xml { get; set; }
    }
}
